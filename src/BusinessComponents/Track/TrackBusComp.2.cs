namespace TrackPLAN.BusinessComponents.Track
{
  /// <summary>
  /// Selection state used when drawing a track.
  /// </summary>
  public enum TrackState
  {
    TrackStateNone,
    TrackStateSelected
  }

  public enum TrackTypes
  {
    TrackTypeStraight,
    TrackTypeCurve,
    TrackTypeSplit
  }
}
