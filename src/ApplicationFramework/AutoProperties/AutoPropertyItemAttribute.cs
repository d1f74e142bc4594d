using System;

namespace TrackPLAN.ApplicationFramework.AutoProperties
{
  /// <summary>
  /// Marks a property to be shown as a property item, with its display text and category codes.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property)]
  internal class AutoPropertyItemAttribute : Attribute
  {
    public string BrowsableText { get; set; }

    public string CategoryText { get; set; }
  }
}
