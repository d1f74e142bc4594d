using System;
using TrackPLAN.BusinessComponents.Track;

namespace TrackPLAN.ApplicationFramework.EventArguments
{
  /// <summary>
  /// Arguments for tracks catalog selection handlers.
  /// </summary>
  internal class TrackEventArgs : EventArgs
  {
    private TrackBusComp _track;
    
    /// <summary>
    /// Selected track.
    /// </summary>
    public TrackBusComp Track
    {
      // Settable so a handler can replace the selected track passed back to the emitter.
      get { return _track; }
      set { _track = value; }
    }

    /// <summary>
    /// Class constructor.
    /// </summary>
    /// <param name="track">Selected track.</param>
    public TrackEventArgs (TrackBusComp track)
    {
      _track = track;
    }
  }
}
