using System;
using System.Windows.Forms;
using System.Xml;

namespace TrackPLAN.BusinessComponents.Helpers
{
  /// <summary>
  /// Gives the program's interface strings, read from the strings file next to the executable.
  /// Sections hold the texts of a form or control by control name, and its messages by key;
  /// property and context bags hold the texts of the property grid and the context menus.
  /// </summary>
  internal static class InterfaceHelper
  {
    private const string StringsFileName = "Interface.en.xml";

    private static XmlDocument _strings;

    /// <summary>
    /// Loads the interface strings; when they cannot be loaded, tells the user why and returns
    /// false.
    /// </summary>
    public static bool Initialize()
    {
      string fileName = System.IO.Path.Combine(Application.StartupPath, StringsFileName);
      try
      {
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.Load(fileName);
        _strings = doc;
        return true;
      }
      catch (Exception ex)
      {
        MessageBox.Show("The interface strings could not be loaded from " + fileName + ":\n" + ex.Message, "TrackPLAN", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }
    }

    /// <summary>
    /// Sets the texts of the control, its child controls, menu and tool strip items and grid and
    /// list columns from the section named after the control. A text with no string is left as
    /// it is.
    /// </summary>
    public static void InitializeFormInterface(Control control)
    {
      SetControlTexts(control.Name, control);
    }

    /// <summary>
    /// A string of a section, or its key when there is none.
    /// </summary>
    public static string GetString(string section, string key)
    {
      return FindText("section", section, "string", "key", key, "text") ?? key;
    }

    public static void GetPropertyStrings(string bagName, string propertyName, out string displayName, out string description, out string category)
    {
      displayName = FindText("properties", bagName, "property", "name", propertyName, "text") ?? propertyName;
      description = FindText("properties", bagName, "property", "name", propertyName, "description") ?? string.Empty;
      category = FindText("properties", bagName, "property", "name", propertyName, "category") ?? string.Empty;
    }

    public static void GetContextStrings(string bagName, string contextName, out string text)
    {
      text = FindText("contexts", bagName, "context", "name", contextName, "text") ?? contextName;
    }

    /// <summary>
    /// File dialog filter for layouts (*.tpm), and with images also the kinds
    /// ModuleBusComp.SaveToImage writes.
    /// </summary>
    public static string GetModuleFileFilter(string section, bool withImages)
    {
      string filter = GetString(section, "filter_module") + "|*.tpm";
      if (withImages)
      {
        filter += "|" + GetString(section, "filter_png") + "|*.png"
          + "|" + GetString(section, "filter_jpg") + "|*.jpg"
          + "|" + GetString(section, "filter_bmp") + "|*.bmp";
      }
      return filter;
    }

    private static string FindText(string groupNode, string groupName, string itemNode, string keyAttr, string key, string textAttr)
    {
      if (_strings == null)
      {
        return null;
      }
      foreach (XmlNode group in _strings.DocumentElement.ChildNodes)
      {
        if (group.Name == groupNode && XmlHelper.GetValue(group, "name", string.Empty) == groupName)
        {
          foreach (XmlNode item in group.ChildNodes)
          {
            if (item.Name == itemNode && XmlHelper.GetValue(item, keyAttr, string.Empty) == key)
            {
              return XmlHelper.GetValue<string>(item, textAttr, null);
            }
          }
        }
      }
      return null;
    }

    private static void SetText(string section, string name, Action<string> setText)
    {
      string text = FindText("section", section, "string", "key", name, "text");
      if (!string.IsNullOrEmpty(name) && text != null)
      {
        setText(text);
      }
    }

    private static void SetControlTexts(string section, Control control)
    {
      SetText(section, control.Name, text => control.Text = text);

      if (control is ToolStrip)
      {
        foreach (ToolStripItem item in ((ToolStrip)control).Items)
        {
          SetItemTexts(section, item);
        }
      }
      else if (control is DataGridView)
      {
        foreach (DataGridViewColumn column in ((DataGridView)control).Columns)
        {
          SetText(section, column.Name, text => column.HeaderText = text);
        }
      }
      else if (control is ListView)
      {
        foreach (ColumnHeader column in ((ListView)control).Columns)
        {
          SetText(section, column.Name, text => column.Text = text);
        }
      }

      if (control.ContextMenuStrip != null)
      {
        SetControlTexts(section, control.ContextMenuStrip);
      }
      foreach (Control child in control.Controls)
      {
        SetControlTexts(section, child);
      }
    }

    private static void SetItemTexts(string section, ToolStripItem item)
    {
      SetText(section, item.Name, text => item.Text = text);

      if (item is ToolStripDropDownItem)
      {
        foreach (ToolStripItem subItem in ((ToolStripDropDownItem)item).DropDownItems)
        {
          SetItemTexts(section, subItem);
        }
      }
    }
  }
}
