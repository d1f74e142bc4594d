using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using TrackPLAN.ApplicationFramework.MostRecentlyUsed;
using TrackPLAN.BusinessComponents.Layers;
using TrackPLAN.BusinessComponents.Layout;
using TrackPLAN.Properties;
using TrackPLAN.UserInterface.Forms;
using TrackPLAN.UserInterface.UserControls.Tools;
using Xunit;

namespace TrackPLAN.Tests
{
  public class MainFormTests
  {
    private static MainForm StartMainForm()
    {
      TestProgram.Start();
      MainForm main = new MainForm();
      main.Show();
      return main;
    }

    private static void Click(object owner, string itemName)
    {
      TestProgram.Field<ToolStripItem>(owner, itemName).PerformClick();
    }

    /// <summary>
    /// A new layout in the main window, with a straight piece dropped by right clicks.
    /// </summary>
    private static ModuleFacade NewLayout(MainForm main, params int[] clickedXs)
    {
      Click(main, "mnuFileNew");
      General.CatalogTrack = General.Catalogs[0].Find(t => t.Ref == "S188");
      foreach (int x in clickedXs)
      {
        TestProgram.RightClick(main.ActiveMdiChild, x, 150);
      }
      return General.ModuleFacade;
    }

    [Fact]
    public void NewLayoutGetsACatalogueTrackAndOpensAgainAfterSaving()
    {
      MainForm main = StartMainForm();
      Assert.False(TestProgram.Field<ToolStripItem>(main, "mnuFileSave").Enabled);

      ModuleFacade facade = NewLayout(main, 200);
      Assert.True(TestProgram.Field<ToolStripItem>(main, "mnuFileSave").Enabled);
      Assert.Equal("New layout", main.ActiveMdiChild.Text);
      // The click at 200 pixels lands at 400 layout units at the start zoom of 0.5.
      Assert.Equal(400f, Assert.Single(facade.Module.Tracks).Origin.Point.X);

      string fileName = TestProgram.TempFile(".tpm");
      facade.SaveToFile(fileName);
      main.ActiveMdiChild.Close();
      Assert.Empty(main.MdiChildren);

      main.OpenModule(fileName);
      Assert.Equal("S188", Assert.Single(General.ModuleFacade.Module.Tracks).Ref);
      Assert.Equal(System.IO.Path.GetFileName(fileName), main.ActiveMdiChild.Text);
    }

    [Fact]
    public void LayersPanelAddsRaisesAndDeletesALayer()
    {
      MainForm main = StartMainForm();
      ModuleFacade facade = NewLayout(main);
      LayersControl layers = TestProgram.Field<LayersControl>(main, "layersControl");

      TestProgram.Answer("LayerDialog", form => { ((LayerDialog)form).LayerName = "Upper"; form.DialogResult = DialogResult.OK; });
      Click(layers, "btnAddLayer");
      Assert.Equal(2, facade.Layers.Count);
      Assert.Equal("Upper", ((Layer)facade.Layers[1]).Name);
      Assert.Equal("Upper", facade.Layers.DefaultLayer.Name);

      Click(layers, "btnRaiseLayer");
      Assert.Equal("Upper", ((Layer)facade.Layers[0]).Name);

      TestProgram.Answer("MessageBoxForm", form => form.DialogResult = DialogResult.Yes);
      Click(layers, "btnDeleteLayer");
      Assert.Equal("Default", ((Layer)Assert.Single(facade.Layers)).Name);

      // The last layer is kept.
      TestProgram.Field<ListView>(layers, "lsvLayers").Items[0].Selected = true;
      TestProgram.Answer("MessageBoxForm", form => form.DialogResult = DialogResult.OK);
      Click(layers, "btnDeleteLayer");
      Assert.Single(facade.Layers);
    }

    [Fact]
    public void SelectionIsCutAndPasted()
    {
      MainForm main = StartMainForm();
      ModuleFacade facade = NewLayout(main, 100, 300);

      Click(main, "mnuEditSelectAll");
      Assert.Equal(2, facade.Selection.Count);
      Click(main, "mnuEditCut");
      Assert.Empty(facade.Module.Tracks);
      Assert.Equal(0, facade.Selection.Count);

      Click(main, "mnuEditPaste");
      Assert.Equal(2, facade.Module.Tracks.Count);
      Assert.Equal(2, facade.Selection.Count);
      // Pasted pieces are put 50 units off their place.
      Assert.Contains(facade.Module.Tracks, t => t.Origin.Point.X == 250f);
    }

    [Fact]
    public void RecentFilesGainASavedLayout()
    {
      MainForm main = StartMainForm();
      ModuleFacade facade = NewLayout(main, 200);
      string fileName = TestProgram.TempFile(".tpm");
      facade.SaveToFile(fileName);
      TestProgram.RightClick(main.ActiveMdiChild, 400, 150);

      Click(main, "mnuFileSave");

      Assert.False(facade.Module.IsModified);
      Assert.Equal(fileName, Settings.Default.RecentFiles[0]);
      ToolStripMenuItem recent = TestProgram.Field<ToolStripMenuItem>(main, "mnuFileRecent");
      MruMenuItem item = (MruMenuItem)recent.DropDownItems[0];
      Assert.Equal(fileName, item.Filename);

      item.PerformClick();
      Assert.Equal(2, main.MdiChildren.Length);
      Assert.Equal(2, General.ModuleFacade.Module.Tracks.Count);
    }

    [Fact]
    public void PrintedPageHoldsTheLayout()
    {
      MainForm main = StartMainForm();
      ModuleFacade facade = NewLayout(main, 200);
      using (Bitmap page = new Bitmap(850, 1100))
      using (Graphics graphics = Graphics.FromImage(page))
      {
        graphics.Clear(Color.White);
        facade.PrintPage(new PrintPageEventArgs(graphics, new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), null));

        // The layout's 2000 units fit the 650 pixels of the margins: its border ends there.
        Assert.NotEqual(Color.White.ToArgb(), page.GetPixel(750, 400).ToArgb());
        Assert.Equal(Color.White.ToArgb(), page.GetPixel(760, 400).ToArgb());
      }
    }

    [Fact]
    public void ViewThatCannotOpenIsReportedAndTheWindowGoesOn()
    {
      MainForm main = StartMainForm();
      NewLayout(main, 200);
      Func<string> message = TestProgram.AnswerMessage();

      Click(main, "mnuView3D");

      Assert.StartsWith("An unexpected error occurred:", message());
      Assert.Single(main.MdiChildren);
    }
  }
}
