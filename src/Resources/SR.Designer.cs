namespace TrackPLAN.Resources
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// Images of the program, read from SR.resx.
    /// </summary>
    internal static class SR
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("TrackPLAN.Resources.SR", typeof(SR).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap Close
        {
            get { return (Bitmap)ResourceManager.GetObject("Close"); }
        }

        internal static Bitmap Straight
        {
            get { return (Bitmap)ResourceManager.GetObject("Straight"); }
        }

        internal static Bitmap Curve
        {
            get { return (Bitmap)ResourceManager.GetObject("Curve"); }
        }

        internal static Bitmap Split
        {
            get { return (Bitmap)ResourceManager.GetObject("Split"); }
        }

        internal static Icon TrackPLAN
        {
            get { return (Icon)ResourceManager.GetObject("TrackPLAN"); }
        }
    }
}
