/*
 * Checks the interface strings: placeholder control texts replaced when a form is built, lookups
 * by form and key, property labels, and file-dialog filters. It also checks the start-up failure
 * when the strings file is missing, and the activation check. Dialogs and message boxes are
 * answered by handlers given to TestProgram before the call that opens them.
 */
using System;
using System.IO;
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
        // Grid column headers are replaced as well as control texts; the grid is reached through
        // its private field.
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
      // An unknown key comes back as the key itself, so a missing string shows its name instead of
      // failing.
      Assert.Equal("no_such_key", InterfaceHelper.GetString("MainForm", "no_such_key"));

      string displayName, description, category;
      InterfaceHelper.GetPropertyStrings("port", "portelevation", out displayName, out description, out category);
      Assert.Equal("Port elevation", displayName);
      Assert.Equal("Port", category);

      Assert.Equal("TrackPLAN layouts (*.tpm)|*.tpm", InterfaceHelper.GetModuleFileFilter("MainForm", false));
      // With the images flag set, the image formats are appended to the filter; only its tail is
      // checked.
      Assert.EndsWith("|*.png|JPEG images (*.jpg)|*.jpg|Bitmap images (*.bmp)|*.bmp", InterfaceHelper.GetModuleFileFilter("MainForm", true));
    }

    [Fact]
    public void StartStopsWhenTheStringsCannotBeLoaded()
    {
      TestProgram.Start();
      string fileName = Path.Combine(Application.StartupPath, "Interface.en.xml");
      // The strings file is moved aside, not deleted. In finally it is moved back and Initialize
      // runs again, so later tests find the strings loaded.
      File.Move(fileName, fileName + ".away");
      try
      {
        Func<string> message = TestProgram.AnswerMessage();
        Assert.False(InterfaceHelper.Initialize());
        Assert.StartsWith("The interface strings could not be loaded", message());
      }
      finally
      {
        File.Move(fileName + ".away", fileName);
        Assert.True(InterfaceHelper.Initialize());
      }
    }

    [Fact]
    public void LicenceCheckRefusesAKeyThatDoesNotFit()
    {
      TestProgram.Start();
      TestProgram.Answer("ActivationDialog", form =>
      {
        TestProgram.Field<TextBox>(form, "txtEmail").Text = "someone@example.org";
        TestProgram.Field<TextBox>(form, "txtKey").Text = "0000-0000-0000-0000";
        form.DialogResult = DialogResult.OK;
      });
      Func<string> message = TestProgram.AnswerMessage();

      // The answered dialog holds a key that does not fit its e-mail address, so the check returns
      // false and explains why in a message.
      Assert.False(LicenceHelper.CheckForActivation());
      Assert.Equal("The activation key is not valid for this e-mail address.", message());
    }
  }
}
