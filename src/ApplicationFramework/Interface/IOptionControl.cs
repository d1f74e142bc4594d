namespace TrackPLAN.ApplicationFramework.Interface
{
  /// <summary>
  /// Standard properties setting click.
  /// </summary>
  internal interface IOptionControl
  {
    /// <summary>
    /// Option pages fill controls from data, validate with CheckData, then save.
    /// </summary>
    void LoadData(object data);
    bool CheckData ();
    void SaveData ();
  }
}
