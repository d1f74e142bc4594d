namespace TrackPLAN.UserInterface.Forms
{
  partial class MainForm
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.mnsMain = new System.Windows.Forms.MenuStrip();
      this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuFileNew = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuFileRecent = new System.Windows.Forms.ToolStripMenuItem();
      this.sepMenu1 = new System.Windows.Forms.ToolStripSeparator();
      this.mnuFileSave = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
      this.sepMenu2 = new System.Windows.Forms.ToolStripSeparator();
      this.mnuFilePrint = new System.Windows.Forms.ToolStripMenuItem();
      this.sepMenu3 = new System.Windows.Forms.ToolStripSeparator();
      this.mnuFileExit = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuEditCut = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuEditCopy = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuEditPaste = new System.Windows.Forms.ToolStripMenuItem();
      this.sepMenu4 = new System.Windows.Forms.ToolStripSeparator();
      this.mnuEditSelectAll = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuView = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuViewZoomIn = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuViewZoomOut = new System.Windows.Forms.ToolStripMenuItem();
      this.sepMenu5 = new System.Windows.Forms.ToolStripSeparator();
      this.mnuViewReferences = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuViewElevations = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuViewInclinations = new System.Windows.Forms.ToolStripMenuItem();
      this.sepMenu6 = new System.Windows.Forms.ToolStripSeparator();
      this.mnuViewCatalogs = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuViewLayers = new System.Windows.Forms.ToolStripMenuItem();
      this.sepMenu7 = new System.Windows.Forms.ToolStripSeparator();
      this.mnuView3D = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuTools = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuToolsStock = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuToolsInventory = new System.Windows.Forms.ToolStripMenuItem();
      this.sepMenuTools = new System.Windows.Forms.ToolStripSeparator();
      this.mnuToolsOptions = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuHelpActivation = new System.Windows.Forms.ToolStripMenuItem();
      this.sepMenu8 = new System.Windows.Forms.ToolStripSeparator();
      this.mnuHelpCheckForUpdate = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
      this.stsMain = new System.Windows.Forms.StatusStrip();
      this.lblCoords = new System.Windows.Forms.ToolStripStatusLabel();
      this.lblDistance = new System.Windows.Forms.ToolStripStatusLabel();
      this.lblSelection = new System.Windows.Forms.ToolStripStatusLabel();
      this.pnlTools = new System.Windows.Forms.Panel();
      this.catalogsControl = new TrackPLAN.UserInterface.UserControls.Tools.CatalogsControl();
      this.splTools = new System.Windows.Forms.Splitter();
      this.layersControl = new TrackPLAN.UserInterface.UserControls.Tools.LayersControl();
      this.splLeft = new System.Windows.Forms.Splitter();
      this.grdProperties = new System.Windows.Forms.PropertyGrid();
      this.splRight = new System.Windows.Forms.Splitter();
      this.mnsMain.SuspendLayout();
      this.stsMain.SuspendLayout();
      this.pnlTools.SuspendLayout();
      this.SuspendLayout();
      // 
      // mnsMain
      // 
      this.mnsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuEdit,
            this.mnuView,
            this.mnuTools,
            this.mnuHelp});
      this.mnsMain.Location = new System.Drawing.Point(0, 0);
      this.mnsMain.Name = "mnsMain";
      this.mnsMain.Size = new System.Drawing.Size(1000, 24);
      this.mnsMain.TabIndex = 0;
      // 
      // mnuFileNew
      // 
      this.mnuFileNew.Name = "mnuFileNew";
      this.mnuFileNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
      this.mnuFileNew.Text = "mnuFileNew";
      this.mnuFileNew.Click += new System.EventHandler(this.mnuFileNew_Click);
      // 
      // mnuFileOpen
      // 
      this.mnuFileOpen.Name = "mnuFileOpen";
      this.mnuFileOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
      this.mnuFileOpen.Text = "mnuFileOpen";
      this.mnuFileOpen.Click += new System.EventHandler(this.mnuFileOpen_Click);
      // 
      // mnuFileRecent
      // 
      this.mnuFileRecent.Name = "mnuFileRecent";
      this.mnuFileRecent.Text = "mnuFileRecent";
      this.sepMenu1.Name = "sepMenu1";
      // 
      // mnuFileSave
      // 
      this.mnuFileSave.Name = "mnuFileSave";
      this.mnuFileSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
      this.mnuFileSave.Text = "mnuFileSave";
      this.mnuFileSave.Click += new System.EventHandler(this.mnuFileSave_Click);
      // 
      // mnuFileSaveAs
      // 
      this.mnuFileSaveAs.Name = "mnuFileSaveAs";
      this.mnuFileSaveAs.Text = "mnuFileSaveAs";
      this.mnuFileSaveAs.Click += new System.EventHandler(this.mnuFileSaveAs_Click);
      this.sepMenu2.Name = "sepMenu2";
      // 
      // mnuFilePrint
      // 
      this.mnuFilePrint.Name = "mnuFilePrint";
      this.mnuFilePrint.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
      this.mnuFilePrint.Text = "mnuFilePrint";
      this.mnuFilePrint.Click += new System.EventHandler(this.mnuFilePrint_Click);
      this.sepMenu3.Name = "sepMenu3";
      // 
      // mnuFileExit
      // 
      this.mnuFileExit.Name = "mnuFileExit";
      this.mnuFileExit.Text = "mnuFileExit";
      this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
      // 
      // mnuFile
      // 
      this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileNew,
            this.mnuFileOpen,
            this.mnuFileRecent,
            this.sepMenu1,
            this.mnuFileSave,
            this.mnuFileSaveAs,
            this.sepMenu2,
            this.mnuFilePrint,
            this.sepMenu3,
            this.mnuFileExit});
      this.mnuFile.Name = "mnuFile";
      this.mnuFile.Text = "mnuFile";
      // 
      // mnuEditCut
      // 
      this.mnuEditCut.Name = "mnuEditCut";
      this.mnuEditCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
      this.mnuEditCut.Text = "mnuEditCut";
      this.mnuEditCut.Click += new System.EventHandler(this.mnuEditCut_Click);
      // 
      // mnuEditCopy
      // 
      this.mnuEditCopy.Name = "mnuEditCopy";
      this.mnuEditCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
      this.mnuEditCopy.Text = "mnuEditCopy";
      this.mnuEditCopy.Click += new System.EventHandler(this.mnuEditCopy_Click);
      // 
      // mnuEditPaste
      // 
      this.mnuEditPaste.Name = "mnuEditPaste";
      this.mnuEditPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
      this.mnuEditPaste.Text = "mnuEditPaste";
      this.mnuEditPaste.Click += new System.EventHandler(this.mnuEditPaste_Click);
      this.sepMenu4.Name = "sepMenu4";
      // 
      // mnuEditSelectAll
      // 
      this.mnuEditSelectAll.Name = "mnuEditSelectAll";
      this.mnuEditSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
      this.mnuEditSelectAll.Text = "mnuEditSelectAll";
      this.mnuEditSelectAll.Click += new System.EventHandler(this.mnuEditSelectAll_Click);
      // 
      // mnuEdit
      // 
      this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEditCut,
            this.mnuEditCopy,
            this.mnuEditPaste,
            this.sepMenu4,
            this.mnuEditSelectAll});
      this.mnuEdit.Name = "mnuEdit";
      this.mnuEdit.Text = "mnuEdit";
      // 
      // mnuViewZoomIn
      // 
      this.mnuViewZoomIn.Name = "mnuViewZoomIn";
      this.mnuViewZoomIn.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Add)));
      this.mnuViewZoomIn.Text = "mnuViewZoomIn";
      this.mnuViewZoomIn.Click += new System.EventHandler(this.mnuViewZoomIn_Click);
      // 
      // mnuViewZoomOut
      // 
      this.mnuViewZoomOut.Name = "mnuViewZoomOut";
      this.mnuViewZoomOut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Subtract)));
      this.mnuViewZoomOut.Text = "mnuViewZoomOut";
      this.mnuViewZoomOut.Click += new System.EventHandler(this.mnuViewZoomOut_Click);
      this.sepMenu5.Name = "sepMenu5";
      // 
      // mnuViewReferences
      // 
      this.mnuViewReferences.Name = "mnuViewReferences";
      this.mnuViewReferences.CheckOnClick = true;
      this.mnuViewReferences.Text = "mnuViewReferences";
      this.mnuViewReferences.Click += new System.EventHandler(this.mnuViewLabels_Click);
      // 
      // mnuViewElevations
      // 
      this.mnuViewElevations.Name = "mnuViewElevations";
      this.mnuViewElevations.CheckOnClick = true;
      this.mnuViewElevations.Text = "mnuViewElevations";
      this.mnuViewElevations.Click += new System.EventHandler(this.mnuViewLabels_Click);
      // 
      // mnuViewInclinations
      // 
      this.mnuViewInclinations.Name = "mnuViewInclinations";
      this.mnuViewInclinations.CheckOnClick = true;
      this.mnuViewInclinations.Text = "mnuViewInclinations";
      this.mnuViewInclinations.Click += new System.EventHandler(this.mnuViewLabels_Click);
      this.sepMenu6.Name = "sepMenu6";
      // 
      // mnuViewCatalogs
      // 
      this.mnuViewCatalogs.Name = "mnuViewCatalogs";
      this.mnuViewCatalogs.Checked = true;
      this.mnuViewCatalogs.CheckOnClick = true;
      this.mnuViewCatalogs.CheckState = System.Windows.Forms.CheckState.Checked;
      this.mnuViewCatalogs.Text = "mnuViewCatalogs";
      this.mnuViewCatalogs.CheckedChanged += new System.EventHandler(this.mnuViewCatalogs_CheckedChanged);
      // 
      // mnuViewLayers
      // 
      this.mnuViewLayers.Name = "mnuViewLayers";
      this.mnuViewLayers.Checked = true;
      this.mnuViewLayers.CheckOnClick = true;
      this.mnuViewLayers.CheckState = System.Windows.Forms.CheckState.Checked;
      this.mnuViewLayers.Text = "mnuViewLayers";
      this.mnuViewLayers.CheckedChanged += new System.EventHandler(this.mnuViewLayers_CheckedChanged);
      this.sepMenu7.Name = "sepMenu7";
      // 
      // mnuView3D
      // 
      this.mnuView3D.Name = "mnuView3D";
      this.mnuView3D.Text = "mnuView3D";
      this.mnuView3D.Click += new System.EventHandler(this.mnuView3D_Click);
      // 
      // mnuView
      // 
      this.mnuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuViewZoomIn,
            this.mnuViewZoomOut,
            this.sepMenu5,
            this.mnuViewReferences,
            this.mnuViewElevations,
            this.mnuViewInclinations,
            this.sepMenu6,
            this.mnuViewCatalogs,
            this.mnuViewLayers,
            this.sepMenu7,
            this.mnuView3D});
      this.mnuView.Name = "mnuView";
      this.mnuView.Text = "mnuView";
      // 
      // mnuToolsStock
      // 
      this.mnuToolsStock.Name = "mnuToolsStock";
      this.mnuToolsStock.Text = "mnuToolsStock";
      this.mnuToolsStock.Click += new System.EventHandler(this.mnuToolsStock_Click);
      // 
      // mnuToolsInventory
      // 
      this.mnuToolsInventory.Name = "mnuToolsInventory";
      this.mnuToolsInventory.Text = "mnuToolsInventory";
      this.mnuToolsInventory.Click += new System.EventHandler(this.mnuToolsInventory_Click);
      this.sepMenuTools.Name = "sepMenuTools";
      // 
      // mnuToolsOptions
      // 
      this.mnuToolsOptions.Name = "mnuToolsOptions";
      this.mnuToolsOptions.Text = "mnuToolsOptions";
      this.mnuToolsOptions.Click += new System.EventHandler(this.mnuToolsOptions_Click);
      // 
      // mnuTools
      // 
      this.mnuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuToolsStock,
            this.mnuToolsInventory,
            this.sepMenuTools,
            this.mnuToolsOptions});
      this.mnuTools.Name = "mnuTools";
      this.mnuTools.Text = "mnuTools";
      // 
      // mnuHelpActivation
      // 
      this.mnuHelpActivation.Name = "mnuHelpActivation";
      this.mnuHelpActivation.Text = "mnuHelpActivation";
      this.mnuHelpActivation.Click += new System.EventHandler(this.mnuHelpActivation_Click);
      this.sepMenu8.Name = "sepMenu8";
      // 
      // mnuHelpCheckForUpdate
      // 
      this.mnuHelpCheckForUpdate.Name = "mnuHelpCheckForUpdate";
      this.mnuHelpCheckForUpdate.Text = "mnuHelpCheckForUpdate";
      this.mnuHelpCheckForUpdate.Click += new System.EventHandler(this.mnuHelpCheckForUpdate_Click);
      // 
      // mnuHelpAbout
      // 
      this.mnuHelpAbout.Name = "mnuHelpAbout";
      this.mnuHelpAbout.Text = "mnuHelpAbout";
      this.mnuHelpAbout.Click += new System.EventHandler(this.mnuHelpAbout_Click);
      // 
      // mnuHelp
      // 
      this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelpActivation,
            this.mnuHelpCheckForUpdate,
            this.sepMenu8,
            this.mnuHelpAbout});
      this.mnuHelp.Name = "mnuHelp";
      this.mnuHelp.Text = "mnuHelp";
      // 
      // stsMain
      // 
      this.stsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblCoords,
            this.lblDistance,
            this.lblSelection});
      this.stsMain.Location = new System.Drawing.Point(0, 678);
      this.stsMain.Name = "stsMain";
      this.stsMain.Size = new System.Drawing.Size(1000, 22);
      this.stsMain.TabIndex = 1;
      // 
      // lblCoords
      // 
      this.lblCoords.AutoSize = false;
      this.lblCoords.Name = "lblCoords";
      this.lblCoords.Size = new System.Drawing.Size(200, 17);
      this.lblCoords.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblDistance
      // 
      this.lblDistance.AutoSize = false;
      this.lblDistance.Name = "lblDistance";
      this.lblDistance.Size = new System.Drawing.Size(250, 17);
      this.lblDistance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblSelection
      // 
      this.lblSelection.Name = "lblSelection";
      this.lblSelection.Size = new System.Drawing.Size(0, 17);
      // 
      // pnlTools
      // 
      this.pnlTools.Controls.Add(this.catalogsControl);
      this.pnlTools.Controls.Add(this.splTools);
      this.pnlTools.Controls.Add(this.layersControl);
      this.pnlTools.Dock = System.Windows.Forms.DockStyle.Left;
      this.pnlTools.Location = new System.Drawing.Point(0, 24);
      this.pnlTools.Name = "pnlTools";
      this.pnlTools.Size = new System.Drawing.Size(220, 654);
      this.pnlTools.TabIndex = 2;
      // 
      // catalogsControl
      // 
      this.catalogsControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.catalogsControl.Location = new System.Drawing.Point(0, 0);
      this.catalogsControl.Name = "catalogsControl";
      this.catalogsControl.Size = new System.Drawing.Size(220, 386);
      this.catalogsControl.TabIndex = 0;
      this.catalogsControl.CatalogsClose += new System.EventHandler(this.catalogsControl_CatalogsClose);
      // 
      // splTools
      // 
      this.splTools.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.splTools.Location = new System.Drawing.Point(0, 386);
      this.splTools.Name = "splTools";
      this.splTools.Size = new System.Drawing.Size(220, 3);
      this.splTools.TabStop = false;
      // 
      // layersControl
      // 
      this.layersControl.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.layersControl.Location = new System.Drawing.Point(0, 389);
      this.layersControl.Name = "layersControl";
      this.layersControl.Size = new System.Drawing.Size(220, 265);
      this.layersControl.TabIndex = 1;
      this.layersControl.LayersClose += new System.EventHandler(this.layersControl_LayersClose);
      // 
      // splLeft
      // 
      this.splLeft.Location = new System.Drawing.Point(220, 24);
      this.splLeft.Name = "splLeft";
      this.splLeft.Size = new System.Drawing.Size(3, 654);
      this.splLeft.TabStop = false;
      // 
      // grdProperties
      // 
      this.grdProperties.Dock = System.Windows.Forms.DockStyle.Right;
      this.grdProperties.Location = new System.Drawing.Point(760, 24);
      this.grdProperties.Name = "grdProperties";
      this.grdProperties.Size = new System.Drawing.Size(240, 654);
      this.grdProperties.TabIndex = 3;
      // 
      // splRight
      // 
      this.splRight.Dock = System.Windows.Forms.DockStyle.Right;
      this.splRight.Location = new System.Drawing.Point(757, 24);
      this.splRight.Name = "splRight";
      this.splRight.Size = new System.Drawing.Size(3, 654);
      this.splRight.TabStop = false;
      // 
      // MainForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1000, 700);
      this.Controls.Add(this.splRight);
      this.Controls.Add(this.grdProperties);
      this.Controls.Add(this.splLeft);
      this.Controls.Add(this.pnlTools);
      this.Controls.Add(this.stsMain);
      this.Controls.Add(this.mnsMain);
      this.IsMdiContainer = true;
      this.MainMenuStrip = this.mnsMain;
      this.Name = "MainForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "MainForm";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.Load += new System.EventHandler(this.MainForm_Load);
      this.mnsMain.ResumeLayout(false);
      this.mnsMain.PerformLayout();
      this.stsMain.ResumeLayout(false);
      this.stsMain.PerformLayout();
      this.pnlTools.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.MenuStrip mnsMain;
    private System.Windows.Forms.ToolStripMenuItem mnuFile;
    private System.Windows.Forms.ToolStripMenuItem mnuFileNew;
    private System.Windows.Forms.ToolStripMenuItem mnuFileOpen;
    private System.Windows.Forms.ToolStripMenuItem mnuFileRecent;
    private System.Windows.Forms.ToolStripSeparator sepMenu1;
    private System.Windows.Forms.ToolStripMenuItem mnuFileSave;
    private System.Windows.Forms.ToolStripMenuItem mnuFileSaveAs;
    private System.Windows.Forms.ToolStripSeparator sepMenu2;
    private System.Windows.Forms.ToolStripMenuItem mnuFilePrint;
    private System.Windows.Forms.ToolStripSeparator sepMenu3;
    private System.Windows.Forms.ToolStripMenuItem mnuFileExit;
    private System.Windows.Forms.ToolStripMenuItem mnuEdit;
    private System.Windows.Forms.ToolStripMenuItem mnuEditCut;
    private System.Windows.Forms.ToolStripMenuItem mnuEditCopy;
    private System.Windows.Forms.ToolStripMenuItem mnuEditPaste;
    private System.Windows.Forms.ToolStripSeparator sepMenu4;
    private System.Windows.Forms.ToolStripMenuItem mnuEditSelectAll;
    private System.Windows.Forms.ToolStripMenuItem mnuView;
    private System.Windows.Forms.ToolStripMenuItem mnuViewZoomIn;
    private System.Windows.Forms.ToolStripMenuItem mnuViewZoomOut;
    private System.Windows.Forms.ToolStripSeparator sepMenu5;
    private System.Windows.Forms.ToolStripMenuItem mnuViewReferences;
    private System.Windows.Forms.ToolStripMenuItem mnuViewElevations;
    private System.Windows.Forms.ToolStripMenuItem mnuViewInclinations;
    private System.Windows.Forms.ToolStripSeparator sepMenu6;
    private System.Windows.Forms.ToolStripMenuItem mnuViewCatalogs;
    private System.Windows.Forms.ToolStripMenuItem mnuViewLayers;
    private System.Windows.Forms.ToolStripSeparator sepMenu7;
    private System.Windows.Forms.ToolStripMenuItem mnuView3D;
    private System.Windows.Forms.ToolStripMenuItem mnuTools;
    private System.Windows.Forms.ToolStripMenuItem mnuToolsStock;
    private System.Windows.Forms.ToolStripMenuItem mnuToolsInventory;
    private System.Windows.Forms.ToolStripSeparator sepMenuTools;
    private System.Windows.Forms.ToolStripMenuItem mnuToolsOptions;
    private System.Windows.Forms.ToolStripMenuItem mnuHelp;
    private System.Windows.Forms.ToolStripMenuItem mnuHelpActivation;
    private System.Windows.Forms.ToolStripSeparator sepMenu8;
    private System.Windows.Forms.ToolStripMenuItem mnuHelpCheckForUpdate;
    private System.Windows.Forms.ToolStripMenuItem mnuHelpAbout;
    private System.Windows.Forms.StatusStrip stsMain;
    private System.Windows.Forms.ToolStripStatusLabel lblCoords;
    private System.Windows.Forms.ToolStripStatusLabel lblDistance;
    private System.Windows.Forms.ToolStripStatusLabel lblSelection;
    private System.Windows.Forms.Panel pnlTools;
    private TrackPLAN.UserInterface.UserControls.Tools.CatalogsControl catalogsControl;
    private System.Windows.Forms.Splitter splTools;
    private TrackPLAN.UserInterface.UserControls.Tools.LayersControl layersControl;
    private System.Windows.Forms.Splitter splLeft;
    private System.Windows.Forms.PropertyGrid grdProperties;
    private System.Windows.Forms.Splitter splRight;
  }
}
