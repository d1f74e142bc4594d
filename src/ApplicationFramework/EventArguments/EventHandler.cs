using TrackPLAN.BusinessComponents.Track;

namespace TrackPLAN.ApplicationFramework.EventArguments
{
  /// <summary>
  /// Delegate template for region selection handlers.
  /// </summary>
  /// <param name="sender">Emitter.</param>
  /// <param name="e">Event arguments.</param>
  internal delegate void RegionEventHandler(object sender, RegionEventArgs e);
  /// <summary>
  /// Delegate template to manage tracks catalog selection.
  /// </summary>
  /// <param name="sender">Emitter.</param>
  /// <param name="e">Event arguments.</param>
  internal delegate void TrackEventHandler(object sender, TrackEventArgs e);
}
