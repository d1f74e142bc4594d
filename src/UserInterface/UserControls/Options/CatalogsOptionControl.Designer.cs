namespace TrackPLAN.UserInterface.UserControls.Options
{
  partial class CatalogsOptionControl
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.clbCatalogs = new System.Windows.Forms.CheckedListBox();
        this.SuspendLayout();
        // 
        // clbCatalogs
        // 
        this.clbCatalogs.CheckOnClick = true;
        this.clbCatalogs.Dock = System.Windows.Forms.DockStyle.Fill;
        this.clbCatalogs.FormattingEnabled = true;
        this.clbCatalogs.IntegralHeight = false;
        this.clbCatalogs.Location = new System.Drawing.Point(0, 0);
        this.clbCatalogs.Name = "clbCatalogs";
        this.clbCatalogs.Size = new System.Drawing.Size(283, 301);
        this.clbCatalogs.TabIndex = 0;
        // 
        // CatalogsOptionControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.clbCatalogs);
        this.Name = "CatalogsOptionControl";
        this.Size = new System.Drawing.Size(283, 301);
        this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.CheckedListBox clbCatalogs;
  }
}
