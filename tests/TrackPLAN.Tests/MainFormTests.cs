/*
 * Drives the main window the way a user would: menu items are clicked through their private
 * fields, and right clicks on the active layout window drop pieces. Dialogs and message boxes are
 * answered by handlers registered with TestProgram before the click that opens them. Each test
 * starts the program and shows a fresh MainForm, then reads results from General.ModuleFacade,
 * Settings.Default and private controls. Most positions hang on the start zoom of 0.5, so a click
 * at x pixels puts a piece at 2x layout units.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using TrackPLAN.ApplicationFramework.MostRecentlyUsed;
using TrackPLAN.BusinessComponents.Context;
using TrackPLAN.BusinessComponents.Layers;
using TrackPLAN.BusinessComponents.Layout;
using TrackPLAN.BusinessComponents.Property;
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
      // File > New opens a layout window, and General.CatalogTrack picks the piece each right
      // click drops. All clicks sit at y 150 pixels, which is 300 units.
      Click(main, "mnuFileNew");
      General.CatalogTrack = General.Catalogs[0].Find(t => t.Ref == "S188");
      foreach (int x in clickedXs)
      {
        TestProgram.RightClick(main.ActiveMdiChild, x, 150);
      }
      return General.ModuleFacade;
    }

    [Fact]
    public void NewLayoutGetsACatalogueTrackIsSavedUnderANameAndOpensAgain()
    {
      MainForm main = StartMainForm();
      // Save is disabled while no layout is open and becomes enabled once one is.
      Assert.False(TestProgram.Field<ToolStripItem>(main, "mnuFileSave").Enabled);

      ModuleFacade facade = NewLayout(main, 200);
      Assert.True(TestProgram.Field<ToolStripItem>(main, "mnuFileSave").Enabled);
      Assert.Equal("New layout", main.ActiveMdiChild.Text);
      // The click at 200 pixels lands at 400 layout units at the start zoom of 0.5.
      Assert.Equal(400f, Assert.Single(facade.Module.Tracks).Origin.Point.X);

      // Save on a new layout asks for the file name.
      string fileName = TestProgram.TempFile(".tpm");
      TestProgram.AnswerFileDialog(fileName);
      // The save dialog is answered in advance with a temporary name, and the window title then
      // becomes that file's name.
      Click(main, "mnuFileSave");
      Assert.Equal(System.IO.Path.GetFileName(fileName), main.ActiveMdiChild.Text);
      main.ActiveMdiChild.Close();
      Assert.Empty(main.MdiChildren);

      // Reopening after the window is closed proves the piece was written: the layout comes back
      // with its single S188.
      main.OpenModule(fileName);
      Assert.Equal("S188", Assert.Single(General.ModuleFacade.Module.Tracks).Ref);
      Assert.Equal(System.IO.Path.GetFileName(fileName), main.ActiveMdiChild.Text);
    }

    [Fact]
    public void LayersPanelAddsRaisesAndDeletesALayerWithItsTracks()
    {
      MainForm main = StartMainForm();
      ModuleFacade facade = NewLayout(main);
      LayersControl layers = TestProgram.Field<LayersControl>(main, "layersControl");

      // The answered LayerDialog names the new layer. It goes in at index 1 and becomes the
      // default layer, so the piece dropped later lands on it.
      TestProgram.Answer("LayerDialog", form => { ((LayerDialog)form).LayerName = "Upper"; form.DialogResult = DialogResult.OK; });
      Click(layers, "btnAddLayer");
      Assert.Equal(2, facade.Layers.Count);
      Assert.Equal("Upper", ((Layer)facade.Layers[1]).Name);
      Assert.Equal("Upper", facade.Layers.DefaultLayer.Name);

      // Raising moves Upper from index 1 to index 0.
      Click(layers, "btnRaiseLayer");
      Assert.Equal("Upper", ((Layer)facade.Layers[0]).Name);

      // A selected piece on the deleted layer leaves the selection and the properties panel.
      TestProgram.RightClick(main.ActiveMdiChild, 200, 150);
      Click(main, "mnuEditSelectAll");
      // Yes confirms deleting the layer with its piece, and the original "Default" layer remains.
      TestProgram.Answer("MessageBoxForm", form => form.DialogResult = DialogResult.Yes);
      Click(layers, "btnDeleteLayer");
      Assert.Equal("Default", ((Layer)Assert.Single(facade.Layers)).Name);
      Assert.Equal(0, facade.Selection.Count);
      Assert.IsType<ModulePropBusComp>(TestProgram.Field<PropertyGrid>(main, "grdProperties").SelectedObject);

      // The last layer is kept.
      TestProgram.Field<ListView>(layers, "lsvLayers").Items[0].Selected = true;
      // With one layer left, the delete is refused through a message box, answered with OK, and
      // the count stays at one.
      TestProgram.Answer("MessageBoxForm", form => form.DialogResult = DialogResult.OK);
      Click(layers, "btnDeleteLayer");
      Assert.Single(facade.Layers);
    }

    [Fact]
    public void SelectionIsCutAndPasted()
    {
      MainForm main = StartMainForm();
      // Clicks at 100 and 300 pixels put pieces at 200 and 600 units.
      ModuleFacade facade = NewLayout(main, 100, 300);

      Click(main, "mnuEditSelectAll");
      Assert.Equal(2, facade.Selection.Count);
      Click(main, "mnuEditCut");
      Assert.Empty(facade.Module.Tracks);
      Assert.Equal(0, facade.Selection.Count);

      // The pasted copies sit 50 units along, so the piece cut at x 200 comes back at x 250.
      Click(main, "mnuEditPaste");
      Assert.Equal(2, facade.Module.Tracks.Count);
      Assert.Equal(2, facade.Selection.Count);
      // Pasted pieces are put 50 units off their place.
      Assert.Contains(facade.Module.Tracks, t => t.Origin.Point.X == 250f);

      // Turned about its origin, the pasted selection keeps its first piece in place.
      PointF first = facade.Selection.First.Origin.Point;
      facade.Selection.Origin = new BusinessComponents.Base.BasePoint(facade.Selection.Origin.Point, 90f, 0f);
      Assert.Equal(first, facade.Selection.First.Origin.Point);
    }

    [Fact]
    public void RecentFilesGainASavedLayout()
    {
      MainForm main = StartMainForm();
      ModuleFacade facade = NewLayout(main, 200);
      string fileName = TestProgram.TempFile(".tpm");
      // Saving straight to a file gives the layout a name, so the later mnuFileSave needs no file
      // dialog. The extra right click makes the layout modified again.
      facade.SaveToFile(fileName);
      TestProgram.RightClick(main.ActiveMdiChild, 400, 150);

      Click(main, "mnuFileSave");

      Assert.False(facade.Module.IsModified);
      // After the save, the file heads both the recent-files setting and the Recent menu.
      Assert.Equal(fileName, Settings.Default.RecentFiles[0]);
      ToolStripMenuItem recent = TestProgram.Field<ToolStripMenuItem>(main, "mnuFileRecent");
      MruMenuItem item = (MruMenuItem)recent.DropDownItems[0];
      Assert.Equal(fileName, item.Filename);

      // Opening the recent entry gives a second window with both pieces, so the save wrote the
      // second piece too.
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
        // The printable area is the margin rectangle at 100,100, 650 by 900 pixels, on an 850 by
        // 1100 page.
        facade.PrintPage(new PrintPageEventArgs(graphics, new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), null));

        // The layout's 2000 units fit the 650 pixels of the margins: its border ends there.
        Assert.NotEqual(Color.White.ToArgb(), page.GetPixel(750, 400).ToArgb());
        // The border therefore ends at x 100 + 650 = 750, and x 760 lies outside it and stays
        // white.
        Assert.Equal(Color.White.ToArgb(), page.GetPixel(760, 400).ToArgb());
      }
    }

    [Fact]
    public void ViewThatCannotOpenIsReportedAndTheWindowGoesOn()
    {
      MainForm main = StartMainForm();
      NewLayout(main, 200);
      Func<string> message = TestProgram.AnswerMessage();

      // Here opening the 3D view raises an error. It is shown as a message, and the layout window
      // stays open.
      Click(main, "mnuView3D");

      Assert.StartsWith("An unexpected error occurred:", message());
      Assert.Single(main.MdiChildren);
    }

    [Fact]
    public void LayoutIsExportedAsAnImage()
    {
      MainForm main = StartMainForm();
      ModuleFacade facade = NewLayout(main);
      // A click at 700, 800 pixels puts the piece's origin at 1400, 1600 units.
      TestProgram.RightClick(main.ActiveMdiChild, 700, 800);
      string fileName = TestProgram.TempFile(".png");

      // A .png name makes SaveToFile export an image of 2000 by 2000 pixels, one pixel per unit.
      // The title and the modified flag stay as they were.
      facade.SaveToFile(fileName);

      using (Bitmap image = new Bitmap(fileName))
      {
        Assert.Equal(new Size(2000, 2000), image.Size);
        // The straight piece runs 188 units right of its origin at (1400, 1600).
        Assert.NotEqual(Color.White.ToArgb(), image.GetPixel(1494, 1600).ToArgb());
        // Pixel x 1494 is midway along the 188-unit piece (1400 + 94). It is drawn on the piece's
        // line at y 1600 and white 100 units above.
        Assert.Equal(Color.White.ToArgb(), image.GetPixel(1494, 1500).ToArgb());
      }
      Assert.Equal("New layout", main.ActiveMdiChild.Text);
      Assert.True(facade.Module.IsModified);
    }

    [Fact]
    public void ClosingAChangedLayoutAsksFirst()
    {
      MainForm main = StartMainForm();
      NewLayout(main, 200);

      // Cancel on the save question keeps the window open. No closes it without saving, and with
      // no layout left Paste is disabled.
      TestProgram.Answer("MessageBoxForm", form => form.DialogResult = DialogResult.Cancel);
      main.ActiveMdiChild.Close();
      Assert.Single(main.MdiChildren);

      TestProgram.Answer("MessageBoxForm", form => form.DialogResult = DialogResult.No);
      main.ActiveMdiChild.Close();
      Assert.Empty(main.MdiChildren);
      Assert.False(TestProgram.Field<ToolStripItem>(main, "mnuEditPaste").Enabled);
    }

    [Fact]
    public void RubberBandSelectsAndDeleteRemovesTheSelection()
    {
      MainForm main = StartMainForm();
      // Pieces land at 200 and 1000 units.
      ModuleFacade facade = NewLayout(main, 100, 500);
      Form layout = main.ActiveMdiChild;

      // The band is dragged from 10,10 to 300,250 pixels: 290 by 240 pixels, or 580 by 480 units
      // at zoom 0.5, which the status bar shows during the drag.
      TestProgram.Mouse(layout, "OnMouseDown", MouseButtons.Left, 10, 10);
      TestProgram.Mouse(layout, "OnMouseMove", MouseButtons.Left, 10, 10);
      TestProgram.Mouse(layout, "OnMouseMove", MouseButtons.Left, 300, 250);
      Assert.Equal("Rubber band: 580 x 480", TestProgram.Field<ToolStripStatusLabel>(main, "lblSelection").Text);
      TestProgram.Mouse(layout, "OnMouseUp", MouseButtons.Left, 300, 250);

      // Only the piece wholly inside the band is taken.
      Assert.Equal(1, facade.Selection.Count);
      // The band covers x 20 to 600 units. The piece at 200, ending at 388, is inside it; the
      // piece at 1000 is not. The distance label shows the selected piece's 188 units.
      Assert.Equal(200f, facade.Selection.First.Origin.Point.X);
      Assert.Equal("Section length: 188.0", TestProgram.Field<ToolStripStatusLabel>(main, "lblDistance").Text);

      // Delete is sent through the protected OnKeyDown by reflection and removes the selected
      // piece, leaving the one at 1000.
      typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
        .Invoke(layout, new object[] { new KeyEventArgs(Keys.Delete) });
      Assert.Equal(1000f, Assert.Single(facade.Module.Tracks).Origin.Point.X);
    }

    [Fact]
    public void ZoomAndLabelsChangeTheView()
    {
      MainForm main = StartMainForm();
      ModuleFacade facade = NewLayout(main, 200);

      Click(main, "mnuViewZoomIn");
      // One zoom step takes 0.5 to 0.6, and the scroll area follows: 2000 units × 0.6 = 1200
      // pixels.
      Assert.Equal(0.6f, facade.ZoomLevel, 3);
      Assert.Equal(1200, main.ActiveMdiChild.AutoScrollMinSize.Width);

      bool references = Settings.Default.ReferencesVisible;
      try
      {
        Click(main, "mnuViewReferences");
        Assert.Equal(!references, Settings.Default.ReferencesVisible);
      }
      finally
      {
        // The setting is put back in finally because Settings.Default outlives the test.
        Settings.Default.ReferencesVisible = references;
      }
    }

    [Fact]
    public void StockIsEditedFromTheToolsMenu()
    {
      MainForm main = StartMainForm();
      TestProgram.Answer("StockForm", form =>
      {
        DataGridView grid = TestProgram.Field<DataGridView>(form, "grdStock");
        foreach (DataGridViewRow row in grid.Rows)
        {
          // Every row gets a count, 6 for R360 and 0 for all others. After OK the stock holds one
          // entry, so zero counts leave no entry.
          row.Cells["grdcCount"].Value = (string)row.Cells["grdcReference"].Value == "R360" ? "6" : "0";
        }
        TestProgram.Field<Button>(form, "btnOk").PerformClick();
      });

      Click(main, "mnuToolsStock");

      Assert.Equal(6, General.Stock.GetCount("std", "R360"));
      Assert.Equal(1, General.Stock.Count);
    }

    [Fact]
    public void InventoryCountsTheUsedPiecesAgainstTheStock()
    {
      MainForm main = StartMainForm();
      NewLayout(main, 100, 300, 500);
      // The S188 entry is replaced with one of count 1, whatever count it had before.
      General.Stock.Remove(General.Stock.GetItem("std", "S188"));
      General.Stock.Add(new BusinessComponents.Catalog.StockItem { CatalogRef = "std", TrackRef = "S188", Count = 1 });
      object[] counts = null;
      TestProgram.Answer("InventoryForm", form =>
      {
        // The one inventory row is S188: 3 used, 1 in stock, 3 − 1 = 2 missing. The values are
        // copied out before the form closes, so they can be checked once the menu call returns.
        DataGridViewRow row = Assert.Single(TestProgram.Field<DataGridView>(form, "grdInventory").Rows.Cast<DataGridViewRow>());
        counts = new[] { row.Cells["grdcReference"].Value, row.Cells["grdcCount"].Value, row.Cells["grdcStock"].Value, row.Cells["grdcMissing"].Value };
        form.Close();
      });

      Click(main, "mnuToolsInventory");

      Assert.Equal(new object[] { "S188", 3, 1, 2 }, counts);
    }

    [Fact]
    public void CataloguePanelSelectsAllOfAPieceAndCopiesIt()
    {
      MainForm main = StartMainForm();
      // Two S188 pieces land at 200 and 600, then an R360 at 1000.
      ModuleFacade facade = NewLayout(main, 100, 300);
      General.CatalogTrack = General.Catalogs[0].Find(t => t.Ref == "R360");
      TestProgram.RightClick(main.ActiveMdiChild, 500, 150);
      CatalogsControl catalogs = TestProgram.Field<CatalogsControl>(main, "catalogsControl");
      ListView pieces = TestProgram.Field<ListView>(catalogs, "lsvCatalogs");

      // The panel's first entry selects all of its pieces in the layout, and the assertion shows
      // these are the two S188 pieces.
      pieces.Items[0].Selected = true;
      Click(catalogs, "mnuTrackSelectAll");
      Assert.Equal(2, facade.Selection.Count);
      Assert.All(facade.Selection.Items, item => Assert.Equal("S188", item.Track.Ref));

      // With the focus in the panel, Copy takes its piece rather than the selection.
      pieces.Items[1].Selected = true;
      pieces.Focus();
      Assert.True(catalogs.ContainsFocus);
      Click(main, "mnuEditCopy");
      Click(main, "mnuEditPaste");
      // Copy took the panel's second entry, the R360 piece, so paste adds one piece (3 + 1 = 4),
      // and only that piece is selected.
      Assert.Equal(4, facade.Module.Tracks.Count);
      Assert.Equal("R360", Assert.Single(facade.Selection.Items).Track.Ref);
    }

    [Fact]
    public void CopyTakesTheLayoutsSelectionWhenTheFocusIsInTheLayout()
    {
      MainForm main = StartMainForm();
      ModuleFacade facade = NewLayout(main, 200);
      Click(main, "mnuEditSelectAll");
      CatalogsControl catalogs = TestProgram.Field<CatalogsControl>(main, "catalogsControl");
      TestProgram.Field<ListView>(catalogs, "lsvCatalogs").Items[1].Selected = true;
      // The panel was entered before; under Mono the focus moving into the layout raises no Leave.
      typeof(Control).GetMethod("OnEnter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
        .Invoke(catalogs, new object[] { EventArgs.Empty });
      // Focus moves to the layout window, so Copy must take the layout's selection instead of the
      // panel's entry.
      main.ActiveMdiChild.Focus();

      Click(main, "mnuEditCopy");
      Click(main, "mnuEditPaste");

      BusinessComponents.Track.TrackBusComp pasted = Assert.Single(facade.Selection.Items).Track;
      Assert.Equal("S188", pasted.Ref);
      // The S188 at 400 units is pasted 50 units along, at 450.
      Assert.Equal(450f, pasted.Origin.Point.X);
    }

    [Fact]
    public void TrackContextMenuChangesTheLayerAndDeletes()
    {
      MainForm main = StartMainForm();
      ModuleFacade facade = NewLayout(main, 200);
      Layer upper = new Layer("Upper");
      facade.Layers.AddLayer(upper);
      BusinessComponents.Track.TrackBusComp track = facade.Module.Tracks[0];
      // The context object is built straight on the first track at the current zoom, with no mouse
      // click, and its InvalidateNeeded events are counted.
      TrackContextBusComp context = new TrackContextBusComp(facade.Module, facade.ZoomLevel, track);
      int invalidated = 0;
      context.InvalidateNeeded += (sender, e) => invalidated++;

      context.ShowMenu(new Point(10, 10));
      ContextMenuStrip menu = TestProgram.Field<ContextMenuStrip>(context, "_contextMenu");
      ToolStripMenuItem layers = (ToolStripMenuItem)menu.Items[0];
      Assert.Equal("Layer", layers.Text);
      // Entry 1 of the Layer submenu is Upper, the layer added after Default.
      layers.DropDownItems[1].PerformClick();
      Assert.Same(upper, track.Layer);

      // The delete item is found by its Tag. After it runs the layout is empty, and the layer
      // change and the delete each asked for a redraw, 2 in all.
      menu.Items.Cast<ToolStripItem>().First(item => (string)item.Tag == "delete").PerformClick();
      menu.Close();
      Assert.Empty(facade.Module.Tracks);
      Assert.Equal(2, invalidated);
    }
  }
}
