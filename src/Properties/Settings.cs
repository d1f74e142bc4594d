using System.Collections.Specialized;
using System.Configuration;
using System.Drawing;

namespace TrackPLAN.Properties
{
  /// <summary>
  /// User settings of the program; Save keeps them for the next start.
  /// </summary>
  internal sealed class Settings : ApplicationSettingsBase
  {
    private static Settings defaultInstance = (Settings)Synchronized(new Settings());

    public static Settings Default
    {
      get { return defaultInstance; }
    }

    /// <summary>
    /// Every setting is set to its current value first, so that each one is written, also one
    /// that was only read (Mono writes an unset value empty).
    /// </summary>
    public override void Save()
    {
      foreach (SettingsProperty property in Properties)
      {
        this[property.Name] = this[property.Name];
      }
      base.Save();
    }

    /// <summary>
    /// Trace codes to record (empty: no tracing, "All": every code).
    /// </summary>
    [UserScopedSetting]
    [DefaultSettingValue("")]
    public string TraceCode
    {
      get { return (string)this["TraceCode"]; }
      set { this["TraceCode"] = value; }
    }

    /// <summary>
    /// File the trace is appended to.
    /// </summary>
    [UserScopedSetting]
    [DefaultSettingValue("TrackPLAN.log")]
    public string TraceTarget
    {
      get { return (string)this["TraceTarget"]; }
      set { this["TraceTarget"] = value; }
    }

    [UserScopedSetting]
    [DefaultSettingValue("True")]
    public bool GridActive
    {
      get { return (bool)this["GridActive"]; }
      set { this["GridActive"] = value; }
    }

    /// <summary>
    /// Grid spacing in layout units, 10 to 1000.
    /// </summary>
    [UserScopedSetting]
    [DefaultSettingValue("100")]
    public int GridLineSpacing
    {
      get { return (int)this["GridLineSpacing"]; }
      set { this["GridLineSpacing"] = value; }
    }

    [UserScopedSetting]
    [DefaultSettingValue("Gainsboro")]
    public Color GridLineColor
    {
      get { return (Color)this["GridLineColor"]; }
      set { this["GridLineColor"] = value; }
    }

    /// <summary>
    /// Distance within which a moved port snaps to a free port, 0.01 to 100.
    /// </summary>
    [UserScopedSetting]
    [DefaultSettingValue("20")]
    public float MagnetiseDistance
    {
      get { return (float)this["MagnetiseDistance"]; }
      set { this["MagnetiseDistance"] = value; }
    }

    /// <summary>
    /// Distance within which free ports are joined without moving, 0.01 to 100.
    /// </summary>
    [UserScopedSetting]
    [DefaultSettingValue("1")]
    public float GlueDistance
    {
      get { return (float)this["GlueDistance"]; }
      set { this["GlueDistance"] = value; }
    }

    [UserScopedSetting]
    [DefaultSettingValue("False")]
    public bool ReferencesVisible
    {
      get { return (bool)this["ReferencesVisible"]; }
      set { this["ReferencesVisible"] = value; }
    }

    [UserScopedSetting]
    [DefaultSettingValue("False")]
    public bool ElevationsVisible
    {
      get { return (bool)this["ElevationsVisible"]; }
      set { this["ElevationsVisible"] = value; }
    }

    [UserScopedSetting]
    [DefaultSettingValue("False")]
    public bool InclinationsVisible
    {
      get { return (bool)this["InclinationsVisible"]; }
      set { this["InclinationsVisible"] = value; }
    }

    /// <summary>
    /// Layouts opened or saved last, the most recent first.
    /// </summary>
    [UserScopedSetting]
    public StringCollection RecentFiles
    {
      get { return (StringCollection)this["RecentFiles"]; }
      set { this["RecentFiles"] = value; }
    }

    /// <summary>
    /// Address of the update web service.
    /// </summary>
    [UserScopedSetting]
    [DefaultSettingValue("http://www.caldaria.net/service/service_trackplan_update.php")]
    public string UpdateUrl
    {
      get { return (string)this["UpdateUrl"]; }
      set { this["UpdateUrl"] = value; }
    }
  }
}
