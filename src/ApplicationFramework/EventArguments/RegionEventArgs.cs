using System;
using System.Drawing;

namespace TrackPLAN.ApplicationFramework.EventArguments
{
  /// <summary>
  /// Arguments for region handlers: the region to repaint.
  /// </summary>
  internal class RegionEventArgs : EventArgs
  {
    private Region _region;

    /// <summary>
    /// Region concerned.
    /// </summary>
    public Region Region
    {
      get { return _region; }
    }

    /// <summary>
    /// Class constructor.
    /// </summary>
    /// <param name="region">Region concerned.</param>
    public RegionEventArgs (Region region)
    {
      _region = region;
    }
  }
}
