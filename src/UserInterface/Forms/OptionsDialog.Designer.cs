namespace TrackPLAN.UserInterface.Forms
{
  partial class OptionsDialog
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

    private void InitializeComponent()
    {
      this.tabOptions = new System.Windows.Forms.TabControl();
      this.tabGeneral = new System.Windows.Forms.TabPage();
      this.generalOptionControl = new TrackPLAN.UserInterface.UserControls.Options.GeneralOptionControl();
      this.tabGrid = new System.Windows.Forms.TabPage();
      this.gridOptionControl = new TrackPLAN.UserInterface.UserControls.Options.GridOptionControl();
      this.tabCatalogs = new System.Windows.Forms.TabPage();
      this.catalogsOptionControl = new TrackPLAN.UserInterface.UserControls.Options.CatalogsOptionControl();
      this.btnOk = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.tabOptions.SuspendLayout();
      this.tabGeneral.SuspendLayout();
      this.tabGrid.SuspendLayout();
      this.tabCatalogs.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabOptions
      // 
      this.tabOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tabOptions.Controls.Add(this.tabGeneral);
      this.tabOptions.Controls.Add(this.tabGrid);
      this.tabOptions.Controls.Add(this.tabCatalogs);
      this.tabOptions.Location = new System.Drawing.Point(12, 12);
      this.tabOptions.Name = "tabOptions";
      this.tabOptions.SelectedIndex = 0;
      this.tabOptions.Size = new System.Drawing.Size(340, 350);
      this.tabOptions.TabIndex = 0;
      // 
      // tabGeneral
      // 
      this.tabGeneral.Controls.Add(this.generalOptionControl);
      this.tabGeneral.Name = "tabGeneral";
      this.tabGeneral.Padding = new System.Windows.Forms.Padding(3);
      this.tabGeneral.Text = "tabGeneral";
      // 
      // generalOptionControl
      // 
      this.generalOptionControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.generalOptionControl.Name = "generalOptionControl";
      // 
      // tabGrid
      // 
      this.tabGrid.Controls.Add(this.gridOptionControl);
      this.tabGrid.Name = "tabGrid";
      this.tabGrid.Padding = new System.Windows.Forms.Padding(3);
      this.tabGrid.Text = "tabGrid";
      // 
      // gridOptionControl
      // 
      this.gridOptionControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gridOptionControl.Name = "gridOptionControl";
      // 
      // tabCatalogs
      // 
      this.tabCatalogs.Controls.Add(this.catalogsOptionControl);
      this.tabCatalogs.Name = "tabCatalogs";
      this.tabCatalogs.Padding = new System.Windows.Forms.Padding(3);
      this.tabCatalogs.Text = "tabCatalogs";
      // 
      // catalogsOptionControl
      // 
      this.catalogsOptionControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.catalogsOptionControl.Name = "catalogsOptionControl";
      // 
      // btnOk
      // 
      this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnOk.Location = new System.Drawing.Point(196, 372);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(75, 23);
      this.btnOk.TabIndex = 1;
      this.btnOk.Text = "btnOk";
      this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(277, 372);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 2;
      this.btnCancel.Text = "btnCancel";
      // 
      // OptionsDialog
      // 
      this.AcceptButton = this.btnOk;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(364, 407);
      this.Controls.Add(this.tabOptions);
      this.Controls.Add(this.btnOk);
      this.Controls.Add(this.btnCancel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "OptionsDialog";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "OptionsDialog";
      this.tabOptions.ResumeLayout(false);
      this.tabGeneral.ResumeLayout(false);
      this.tabGrid.ResumeLayout(false);
      this.tabCatalogs.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.TabControl tabOptions;
    private System.Windows.Forms.TabPage tabGeneral;
    private TrackPLAN.UserInterface.UserControls.Options.GeneralOptionControl generalOptionControl;
    private System.Windows.Forms.TabPage tabGrid;
    private TrackPLAN.UserInterface.UserControls.Options.GridOptionControl gridOptionControl;
    private System.Windows.Forms.TabPage tabCatalogs;
    private TrackPLAN.UserInterface.UserControls.Options.CatalogsOptionControl catalogsOptionControl;
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Button btnCancel;
  }
}
