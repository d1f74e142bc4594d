/*
 * Ties a branch to a port; inverted selects its end.
 */
namespace TrackPLAN.BusinessComponents.Track
{
    using TrackPLAN.BusinessComponents.Branch;

    internal class BranchPort
    {
        public BranchBusComp Branch;
        public bool IsInverted;
    }
}
