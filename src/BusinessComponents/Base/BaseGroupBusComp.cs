namespace TrackPLAN.BusinessComponents.Base
{
    /// <summary>
    /// Provides basic functions of an abstract group.
    /// </summary>
    internal abstract class BaseGroupBusComp
    {
        /// <summary>
        /// Protected, so only derived group components can create an instance.
        /// </summary>
        protected BaseGroupBusComp()
        {
        }
    }
}
