using System.Windows.Forms;

using TrackPLAN.BusinessComponents.Helpers;
using TrackPLAN.UserInterface.Forms;
using Xunit;

namespace TrackPLAN.Tests
{
  public class InterfaceTests
  {
    [Fact]
    public void PlaceholderTextsOfAFormAreReplaced()
    {
      TestProgram.Start();
      using (StockForm form = new StockForm())
      {
        Assert.Equal("Stock", form.Text);
        Assert.Equal("OK", form.Controls.Find("btnOk", true)[0].Text);
        Assert.Equal("Count", TestProgram.Field<DataGridView>(form, "grdStock").Columns["grdcCount"].HeaderText);
      }
      using (ModuleForm form = new ModuleForm())
      {
        // No string for it: the text stays.
        Assert.Equal("btnHiddenFocusTool", form.Controls.Find("btnHiddenFocusTool", true)[0].Text);
      }
    }

    [Fact]
    public void StringsAndFiltersComeFromTheStringsFile()
    {
      TestProgram.Start();
      Assert.Equal("The layer 'A' is the last one and cannot be deleted.",
        string.Format(InterfaceHelper.GetString("MainForm", "delete_last_layer_refused"), "A"));
      Assert.Equal("no_such_key", InterfaceHelper.GetString("MainForm", "no_such_key"));

      string displayName, description, category;
      InterfaceHelper.GetPropertyStrings("port", "elevation", out displayName, out description, out category);
      Assert.Equal("Port elevation", displayName);
      Assert.Equal("Port", category);

      Assert.Equal("TrackPLAN layouts (*.tpm)|*.tpm", InterfaceHelper.GetModuleFileFilter("MainForm", false));
      Assert.EndsWith("|*.png|JPEG images (*.jpg)|*.jpg|Bitmap images (*.bmp)|*.bmp", InterfaceHelper.GetModuleFileFilter("MainForm", true));
    }
  }
}
