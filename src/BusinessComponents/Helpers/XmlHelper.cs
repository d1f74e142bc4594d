using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml;

namespace TrackPLAN.BusinessComponents.Helpers
{
  /// <summary>
  /// Reads and writes XML values; numbers use the invariant culture so files read back the same
  /// on any machine.
  /// </summary>
  internal static class XmlHelper
  {
    /// <summary>
    /// Builds an XPath from the document root: the last name is the attribute, the others are
    /// nodes. GetPath("catalog", "profile", "scale") gives "/catalog/profile/@scale".
    /// </summary>
    public static string GetPath(params string[] names)
    {
      string path = string.Empty;
      for (int i = 0; i < names.Length - 1; i++)
      {
        path += "/" + names[i];
      }
      return path + "/@" + names[names.Length - 1];
    }

    /// <summary>
    /// Value at an XPath of the document, or the default when it is absent.
    /// </summary>
    public static T GetValue<T>(XmlDocument doc, string path, T defaultValue)
    {
      return Convert(doc.SelectSingleNode(path), defaultValue);
    }

    /// <summary>
    /// Value of an attribute of the node, or the default when it is absent.
    /// </summary>
    public static T GetValue<T>(XmlNode node, string attributeName, T defaultValue)
    {
      return Convert(node.Attributes == null ? null : node.Attributes[attributeName], defaultValue);
    }

    public static void WriteAttrStr(XmlWriter writer, string name, string value)
    {
      writer.WriteAttributeString(name, value);
    }

    public static void WriteAttrInt(XmlWriter writer, string name, int value)
    {
      writer.WriteAttributeString(name, value.ToString(CultureInfo.InvariantCulture));
    }

    public static void WriteAttrFloat(XmlWriter writer, string name, float value)
    {
      writer.WriteAttributeString(name, value.ToString("R", CultureInfo.InvariantCulture));
    }

    private static T Convert<T>(XmlNode node, T defaultValue)
    {
      if (node == null)
      {
        return defaultValue;
      }
      return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromString(null, CultureInfo.InvariantCulture, node.Value);
    }
  }
}
