/*
 * Tests of the options dialog driven from the main window, and of saving user settings.
 * TestProgram.Answer starts a timer that finds the dialog once it is open, sets its controls and
 * clicks a button; the menu click that opens the dialog comes after it. The catalogue switch and
 * the glue distance are shared settings, so finally puts them back.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using TrackPLAN.BusinessComponents.Layout;
using TrackPLAN.Properties;
using TrackPLAN.UserInterface.Forms;
using TrackPLAN.UserInterface.UserControls.Options;
using TrackPLAN.UserInterface.UserControls.Tools;
using Xunit;

namespace TrackPLAN.Tests
{
  public class OptionsTests
  {
    [Fact]
    public void OptionsDialogSwitchesACatalogueOffAndSetsTheGlueDistance()
    {
      TestProgram.Start();
      MainForm main = new MainForm();
      main.Show();
      ListView pieces = TestProgram.Field<ListView>(TestProgram.Field<CatalogsControl>(main, "catalogsControl"), "lsvCatalogs");
      // The list starts with 7 pieces. Once catalogue 0 is switched off it is empty, so all 7 come
      // from that catalogue.
      Assert.Equal(7, pieces.Items.Count);
      float glueDistance = Settings.Default.GlueDistance;

      try
      {
        // This is set up before the menu click, because the modal dialog blocks that click until
        // it closes. The timer fires in the dialog's message loop.
        TestProgram.Answer("OptionsDialog", form =>
        {
          CatalogsOptionControl catalogs = TestProgram.Field<CatalogsOptionControl>(form, "catalogsOptionControl");
          TestProgram.Field<CheckedListBox>(catalogs, "clbCatalogs").SetItemChecked(0, false);
          GeneralOptionControl general = TestProgram.Field<GeneralOptionControl>(form, "generalOptionControl");
          TestProgram.Field<NumericUpDown>(general, "updGlueDistance").Value = 50;
          TestProgram.Field<Button>(form, "btnOk").PerformClick();
        });
        TestProgram.Field<ToolStripItem>(main, "mnuToolsOptions").PerformClick();

        Assert.Empty(pieces.Items);
        Assert.False(General.Catalogs[0].Active);

        // Two pieces 30 units apart are joined when loaded.
        string fileName = TestProgram.TempFile(".tpm");
        // The first piece ends at 188 and the second starts at 218. The gap of 30 is within the
        // glue distance of 50 just set.
        File.WriteAllText(fileName, "<module version=\"0.1\" width=\"1000\" height=\"1000\"><layer name=\"A\">"
          + "<track catalog=\"std\" ref=\"S188\"><origin x=\"0\" y=\"0\" angle=\"0\"/><branch length=\"188\"/></track>"
          + "<track catalog=\"std\" ref=\"S188\"><origin x=\"218\" y=\"0\" angle=\"0\"/><branch length=\"188\"/></track></layer></module>");
        ModuleBusComp module = new ModuleBusComp();
        Assert.True(module.LoadFromFile(fileName));
        Assert.True(module.Tracks[1].Ports[0].IsConnected);

        // Cancel changes nothing.
        TestProgram.Answer("OptionsDialog", form =>
        {
          TestProgram.Field<NumericUpDown>(TestProgram.Field<GeneralOptionControl>(form, "generalOptionControl"), "updGlueDistance").Value = 5;
          TestProgram.Field<Button>(form, "btnCancel").PerformClick();
        });
        TestProgram.Field<ToolStripItem>(main, "mnuToolsOptions").PerformClick();
        // Still 50, not the 5 typed before Cancel.
        Assert.Equal(50f, Settings.Default.GlueDistance);
      }
      finally
      {
        // These are shared settings, put back for the tests that follow.
        General.Catalogs[0].Active = true;
        Settings.Default.GlueDistance = glueDistance;
      }
    }

    [Fact]
    public void SavedSettingsKeepTheValuesThatWereOnlyRead()
    {
      // The user.config of the test host, where Mono's settings provider keeps it once it has read.
      Assert.NotNull(Settings.Default.UpdateUrl);
      // If this settings provider type is found, the file path is read from its private static
      // property. Otherwise it comes from ConfigurationManager's per-user configuration.
      Type provider = typeof(SettingsProvider).Assembly.GetType("System.Configuration.CustomizableFileSettingsProvider");
      string fileName = provider == null ? ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath
        : (string)provider.GetProperty("UserLocalFullPath", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
      // Deleting the file and reloading puts every setting back to its default, such as Gainsboro
      // for the grid lines.
      File.Delete(fileName);
      Settings.Default.Reload();
      Assert.Equal(Color.Gainsboro, Settings.Default.GridLineColor);

      // UpdateUrl was only read, never set, yet the save must still write its default value.
      Settings.Default.Save();

      string saved = File.ReadAllText(fileName);
      Assert.Contains("<value>Gainsboro</value>", saved);
      Assert.Contains("<value>" + Settings.Default.Properties["UpdateUrl"].DefaultValue + "</value>", saved);
    }
  }
}
