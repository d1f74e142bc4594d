/*
 * Builds string keys by adding suffixes to a common prefix.
 */
namespace TrackPLAN
{
  /// <summary>
  /// Constantes de l'application.
  /// </summary>
  internal static class Constants
  {
    #region Constantes globales
    public const string Key = "K";

    /// <summary>
    /// The track-kind keys extend KeyTrack, so each one starts with "K_TRACK".
    /// </summary>
    public const string KeyTrack = Key + "_TRACK";
    public const string KeyTrackStraight = Key + "_TRACK_ST";
    public const string KeyTrackCurve = Key + "_TRACK_CU";
    public const string KeyTrackSplit = Key + "_TRACK_SP";
    #endregion
  }
}
