/*
 * Hosts layouts as MDI child windows and sends menu commands to the layout behind
 * General.ModuleFacade, while the layouts call the public members back to update the layers panel,
 * property grid and status bar. The recent-files list lives in Settings.Default.RecentFiles,
 * newest first and capped at eight, and is rebuilt into the Recent menu after each successful open
 * or save. On Load the form registers itself in General, loads catalogues and stock, fills the
 * menus, disables the layout commands until SetCurrentModule receives a layout, then opens .tpm
 * files from the command line. A WM_COPYDATA message opens its file the same way.
 */
using System;
using System.Collections.Specialized;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

using TrackPLAN.ApplicationFramework.MostRecentlyUsed;
using TrackPLAN.ApplicationFramework.Windows;
using TrackPLAN.BusinessComponents.Helpers;
using TrackPLAN.BusinessComponents.Layout;
using TrackPLAN.BusinessComponents.Net;
using TrackPLAN.BusinessComponents.Property;
using TrackPLAN.Properties;
using TrackPLAN.Resources;

namespace TrackPLAN.UserInterface.Forms
{
  /// <summary>
  /// The main window: layouts in child windows, the catalogue and layers panels, the property grid
  /// and the status bar.
  /// </summary>
  internal partial class MainForm : Form
  {
    /// <summary>
    /// AddRecentFile drops the oldest entries beyond this count.
    /// </summary>
    private const int MaxRecentFiles = 8;

    /// <summary>
    /// mnuEditCopy is left out because its handler can copy from the catalogue panel with no layout
    /// open and checks for a null facade itself.
    /// </summary>
    private ToolStripItem[] _moduleItems;

    public MainForm()
    {
      InitializeComponent();
      InterfaceHelper.InitializeFormInterface(this);

      Icon = SR.TrackPLAN;

      // Commands that act on the active layout.
      _moduleItems = new ToolStripItem[] { mnuFileSave, mnuFileSaveAs, mnuFilePrint, mnuEditCut, mnuEditPaste, mnuEditSelectAll,
                                           mnuViewZoomIn, mnuViewZoomOut, mnuView3D, mnuToolsInventory };
    }

    #region Members called by the layouts

    public void SetCurrentModule(ModuleBusComp module)
    {
      layersControl.Module = module;
      // A null module disables every item in _moduleItems; MainForm_Load passes null so they start
      // disabled.
      foreach (ToolStripItem item in _moduleItems)
      {
        item.Enabled = module != null;
      }
    }

    public void SetPropertyItem(PropertyBusComp propertyItem)
    {
      grdProperties.SelectedObject = propertyItem;
    }

    /// <summary>
    /// Coordinates in layout units; (-1, -1) shows none.
    /// </summary>
    public void SetCoords(float x, float y)
    {
      // (-1, -1) clears the label; any other pair is formatted through the "status_coords"
      // resource string, for example (12.5, 3).
      lblCoords.Text = (x == -1 && y == -1) ? string.Empty : string.Format(InterfaceHelper.GetString(Name, "status_coords"), x, y);
    }

    /// <summary>
    /// Summed length of the selected tracks, or of the section of the one selected track.
    /// </summary>
    public void SetDistance(float distance, bool isForSelection)
    {
      string key = isForSelection ? "status_distance_selection" : "status_distance_canton";
      // A zero distance clears the label; isForSelection only picks which resource string formats
      // a non-zero value.
      lblDistance.Text = distance == 0 ? string.Empty : string.Format(InterfaceHelper.GetString(Name, key), distance);
    }

    /// <summary>
    /// Size of the rubber band in layout units; none when there is no rubber band.
    /// </summary>
    public void SetSelection(SelectionBusComp selectionTool, float zoomLevel)
    {
      // Dividing by zoomLevel turns the rubber band's size into layout units: 200 by 80 at zoom 2
      // shows as 100 by 40.
      lblSelection.Text = selectionTool == null ? string.Empty
        : string.Format(InterfaceHelper.GetString(Name, "status_selection"), selectionTool.Width / zoomLevel, selectionTool.Height / zoomLevel);
    }

    public void PopulateCatalogs()
    {
      catalogsControl.Populate(General.Catalogs);
    }

    #endregion

    #region Layouts

    /// <summary>
    /// Opens a layout in a new child window; an empty name gives an untitled layout.
    /// </summary>
    public void OpenModule(string fileName)
    {
      ModuleForm form = new ModuleForm();
      form.MdiParent = this;
      form.LoadFromFile(fileName);
      form.Show();

      // Records whatever file name the facade in General holds at this point; AddRecentFile
      // ignores an empty name, so an untitled layout is not listed.
      if (General.ModuleFacade != null)
      {
        AddRecentFile(General.ModuleFacade.Filename);
      }
    }

    private void SaveModule(bool askForFilename)
    {
      ModuleFacade facade = General.ModuleFacade;
      // askForFilename picks the SaveData call with the extra true argument; the recent list
      // changes only when SaveData returns true.
      if (askForFilename ? facade.SaveData(this, true) : facade.SaveData(this))
      {
        AddRecentFile(facade.Filename);
      }
    }

    private void AddRecentFile(string fileName)
    {
      if (string.IsNullOrEmpty(fileName))
      {
        return;
      }

      // A missing setting starts a fresh collection instead of failing on null.
      StringCollection files = Settings.Default.RecentFiles ?? new StringCollection();
      // Remove then Insert(0) moves an existing entry to the top without duplicating it: [a, b, c]
      // plus b gives [b, a, c].
      files.Remove(fileName);
      files.Insert(0, fileName);
      // With eight entries already, adding a new file pushes the ninth off the end.
      while (files.Count > MaxRecentFiles)
      {
        files.RemoveAt(files.Count - 1);
      }
      Settings.Default.RecentFiles = files;
      PopulateRecentFiles();
    }

    private void PopulateRecentFiles()
    {
      // Clearing first keeps repeated calls from adding the same entries twice.
      mnuFileRecent.DropDownItems.Clear();
      if (Settings.Default.RecentFiles != null)
      {
        foreach (string fileName in Settings.Default.RecentFiles)
        {
          mnuFileRecent.DropDownItems.Add(new MruMenuItem(fileName, fileName, new EventHandler(mnuFileRecentItem_Click)));
        }
      }
      // An empty list leaves the Recent menu disabled.
      mnuFileRecent.Enabled = mnuFileRecent.DropDownItems.Count > 0;
    }

    private void RedrawModules()
    {
      // Repaints every layout so changed label visibility or options take effect at once.
      foreach (Form child in MdiChildren)
      {
        child.Invalidate();
      }
    }

    /// <summary>
    /// A second copy of the program hands its file over through WM_COPYDATA.
    /// </summary>
    protected override void WndProc(ref Message m)
    {
      if (m.Msg == Win32.WM_COPYDATA)
      {
        OpenModule(Win32.GetCopyDataString(m.LParam));
        // Returning 1 tells the sending process the message was handled; the return skips the base
        // handling.
        m.Result = (IntPtr)1;
        return;
      }
      base.WndProc(ref m);
    }

    #endregion

    #region Form events

    private void MainForm_Load(object sender, EventArgs e)
    {
      // Set before anything else so code reached through General during loading can find this
      // form.
      General.MainForm = this;
      General.LoadCatalogs();
      General.LoadStock();
      PopulateCatalogs();
      PopulateRecentFiles();
      SetCurrentModule(null);

      mnuViewReferences.Checked = Settings.Default.ReferencesVisible;
      mnuViewElevations.Checked = Settings.Default.ElevationsVisible;
      mnuViewInclinations.Checked = Settings.Default.InclinationsVisible;

      AboutDialog.AbortSplashScreen();

      // Layouts named on the command line.
      string[] args = Environment.GetCommandLineArgs();
      // Index 0 of GetCommandLineArgs is the program itself, so files start at 1.
      for (int i = 1; i < args.Length; i++)
      {
        // The extension comparison is exact, so a name ending in ".TPM" is not opened.
        if (File.Exists(args[i]) && Path.GetExtension(args[i]) == ".tpm")
        {
          OpenModule(args[i]);
        }
      }
    }

    private void catalogsControl_CatalogsClose(object sender, EventArgs e)
    {
      // Unchecking the menu item raises CheckedChanged, which hides the panel; the same holds for
      // the layers panel below.
      mnuViewCatalogs.Checked = false;
    }

    private void layersControl_LayersClose(object sender, EventArgs e)
    {
      mnuViewLayers.Checked = false;
    }

    #endregion

    #region Menu events

    private void mnuFileNew_Click(object sender, EventArgs e)
    {
      OpenModule(string.Empty);
    }

    private void mnuFileOpen_Click(object sender, EventArgs e)
    {
      OpenFileDialog dialog = new OpenFileDialog();
      dialog.InitialDirectory = General.WorkingDirectory;
      dialog.Filter = InterfaceHelper.GetModuleFileFilter(Name, false);

      if (dialog.ShowDialog(this) == DialogResult.OK)
      {
        // The chosen folder becomes the starting folder for the next open dialog.
        General.WorkingDirectory = Path.GetDirectoryName(dialog.FileName);
        OpenModule(dialog.FileName);
      }
    }

    private void mnuFileRecentItem_Click(object sender, EventArgs e)
    {
      OpenModule(((MruMenuItem)sender).Filename);
    }

    private void mnuFileSave_Click(object sender, EventArgs e)
    {
      SaveModule(false);
    }

    private void mnuFileSaveAs_Click(object sender, EventArgs e)
    {
      SaveModule(true);
    }

    private void mnuFilePrint_Click(object sender, EventArgs e)
    {
      ModuleFacade facade = General.ModuleFacade;
      PrintDocument document = new PrintDocument();
      // The handler keeps the facade taken when the menu was clicked and draws each page the
      // preview requests.
      document.PrintPage += delegate(object s, PrintPageEventArgs args) { facade.PrintPage(args); };

      PrintPreviewDialog dialog = new PrintPreviewDialog();
      dialog.Document = document;
      dialog.ShowDialog(this);
    }

    private void mnuFileExit_Click(object sender, EventArgs e)
    {
      Close();
    }

    private void mnuEditCut_Click(object sender, EventArgs e)
    {
      General.ModuleFacade.CutToClipboard();
    }

    /// <summary>
    /// Copies the catalogue panel's piece when that panel holds the focus, else the selection.
    /// </summary>
    private void mnuEditCopy_Click(object sender, EventArgs e)
    {
      // If the catalogue panel has focus and SaveToClipboard returns true, nothing else is copied;
      // otherwise the layout selection is copied when a layout is open.
      if (!(catalogsControl.ContainsFocus && catalogsControl.SaveToClipboard()) && General.ModuleFacade != null)
      {
        General.ModuleFacade.CopyToClipboard();
      }
    }

    private void mnuEditPaste_Click(object sender, EventArgs e)
    {
      General.ModuleFacade.PasteFromClipboard();
    }

    private void mnuEditSelectAll_Click(object sender, EventArgs e)
    {
      General.ModuleFacade.SelectAll();
    }

    private void mnuViewZoomIn_Click(object sender, EventArgs e)
    {
      General.ModuleFacade.ZoomIn();
    }

    private void mnuViewZoomOut_Click(object sender, EventArgs e)
    {
      General.ModuleFacade.ZoomOut();
    }

    private void mnuViewLabels_Click(object sender, EventArgs e)
    {
      // One handler serves all three items, so it writes every setting from the current menu state
      // rather than only the clicked one.
      Settings.Default.ReferencesVisible = mnuViewReferences.Checked;
      Settings.Default.ElevationsVisible = mnuViewElevations.Checked;
      Settings.Default.InclinationsVisible = mnuViewInclinations.Checked;
      RedrawModules();
    }

    private void mnuViewCatalogs_CheckedChanged(object sender, EventArgs e)
    {
      catalogsControl.Visible = mnuViewCatalogs.Checked;
    }

    private void mnuViewLayers_CheckedChanged(object sender, EventArgs e)
    {
      layersControl.Visible = mnuViewLayers.Checked;
    }

    /// <summary>
    /// The 3D view needs WPF; where it cannot open, the exception handler reports it.
    /// </summary>
    private void mnuView3D_Click(object sender, EventArgs e)
    {
      try
      {
        ShowViewPort();
      }
      catch (Exception ex)
      {
        // Sends the failure to the application's ThreadException handling instead of letting it
        // escape the click.
        Application.OnThreadException(ex);
      }
    }

    /// <summary>
    /// Kept as its own method so that failing to load ViewPortDialog's types surfaces when this
    /// method is compiled, inside the try above.
    /// </summary>
    private void ShowViewPort()
    {
      new ViewPortDialog().ShowDialog(this);
    }

    private void mnuToolsStock_Click(object sender, EventArgs e)
    {
      new StockForm().ShowDialog(this);
    }

    private void mnuToolsInventory_Click(object sender, EventArgs e)
    {
      new InventoryForm().ShowDialog(this);
    }

    private void mnuToolsOptions_Click(object sender, EventArgs e)
    {
      // Catalogues are reloaded into the panel and layouts repainted only when the options dialog
      // returns OK.
      if (new OptionsDialog().ShowDialog(this) == DialogResult.OK)
      {
        PopulateCatalogs();
        RedrawModules();
      }
    }

    private void mnuHelpActivation_Click(object sender, EventArgs e)
    {
      LicenceHelper.ChangeActivation();
    }

    private void mnuHelpCheckForUpdate_Click(object sender, EventArgs e)
    {
      new CheckForUpdateBusComp().CheckForUpdate();
    }

    private void mnuHelpAbout_Click(object sender, EventArgs e)
    {
      new AboutDialog().ShowDialog(this);
    }

    #endregion
  }
}
