namespace TrackPLAN.UserInterface.UserControls.Options
{
  partial class GridOptionControl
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
        this.tlpGrid = new System.Windows.Forms.TableLayoutPanel();
        this.lblLineSpacing = new System.Windows.Forms.Label();
        this.lblLineColor = new System.Windows.Forms.Label();
        this.chkGridActive = new System.Windows.Forms.CheckBox();
        this.updLineSpacing = new System.Windows.Forms.NumericUpDown();
        this.btnLineColor = new System.Windows.Forms.Button();
        this.grbGrid = new System.Windows.Forms.GroupBox();
        this.dlgColor = new System.Windows.Forms.ColorDialog();
        this.pnlLineColor = new System.Windows.Forms.Panel();
        this.tlpGrid.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.updLineSpacing)).BeginInit();
        this.grbGrid.SuspendLayout();
        this.SuspendLayout();
        // 
        // tlpGrid
        // 
        this.tlpGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.tlpGrid.ColumnCount = 2;
        this.tlpGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
        this.tlpGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
        this.tlpGrid.Controls.Add(this.lblLineSpacing, 0, 1);
        this.tlpGrid.Controls.Add(this.lblLineColor, 0, 2);
        this.tlpGrid.Controls.Add(this.chkGridActive, 0, 0);
        this.tlpGrid.Controls.Add(this.updLineSpacing, 1, 1);
        this.tlpGrid.Controls.Add(this.btnLineColor, 1, 3);
        this.tlpGrid.Controls.Add(this.pnlLineColor, 1, 2);
        this.tlpGrid.Location = new System.Drawing.Point(6, 19);
        this.tlpGrid.Name = "tlpGrid";
        this.tlpGrid.RowCount = 6;
        this.tlpGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tlpGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tlpGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tlpGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tlpGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tlpGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tlpGrid.Size = new System.Drawing.Size(311, 293);
        this.tlpGrid.TabIndex = 0;
        // 
        // lblLineSpacing
        // 
        this.lblLineSpacing.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.lblLineSpacing.AutoSize = true;
        this.lblLineSpacing.Location = new System.Drawing.Point(3, 38);
        this.lblLineSpacing.Name = "lblLineSpacing";
        this.lblLineSpacing.Size = new System.Drawing.Size(76, 13);
        this.lblLineSpacing.TabIndex = 0;
        this.lblLineSpacing.Text = "lblLineSpacing";
        // 
        // lblLineColor
        // 
        this.lblLineColor.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.lblLineColor.AutoSize = true;
        this.lblLineColor.Location = new System.Drawing.Point(3, 68);
        this.lblLineColor.Name = "lblLineColor";
        this.lblLineColor.Size = new System.Drawing.Size(61, 13);
        this.lblLineColor.TabIndex = 0;
        this.lblLineColor.Text = "lblLineColor";
        // 
        // chkGridActive
        // 
        this.chkGridActive.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.chkGridActive.AutoSize = true;
        this.chkGridActive.Location = new System.Drawing.Point(6, 6);
        this.chkGridActive.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
        this.chkGridActive.Name = "chkGridActive";
        this.chkGridActive.Size = new System.Drawing.Size(93, 17);
        this.chkGridActive.TabIndex = 2;
        this.chkGridActive.Text = "chkGridActive";
        this.chkGridActive.UseVisualStyleBackColor = true;
        // 
        // updLineSpacing
        // 
        this.updLineSpacing.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.updLineSpacing.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
        this.updLineSpacing.Location = new System.Drawing.Point(220, 35);
        this.updLineSpacing.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
        this.updLineSpacing.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
        this.updLineSpacing.Name = "updLineSpacing";
        this.updLineSpacing.Size = new System.Drawing.Size(88, 20);
        this.updLineSpacing.TabIndex = 1;
        this.updLineSpacing.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
        // 
        // btnLineColor
        // 
        this.btnLineColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.btnLineColor.Location = new System.Drawing.Point(220, 93);
        this.btnLineColor.Name = "btnLineColor";
        this.btnLineColor.Size = new System.Drawing.Size(88, 23);
        this.btnLineColor.TabIndex = 3;
        this.btnLineColor.Text = "btnLineColor";
        this.btnLineColor.UseVisualStyleBackColor = true;
        this.btnLineColor.Click += new System.EventHandler(this.btnLineColor_Click);
        // 
        // grbGrid
        // 
        this.grbGrid.Controls.Add(this.tlpGrid);
        this.grbGrid.Dock = System.Windows.Forms.DockStyle.Fill;
        this.grbGrid.Location = new System.Drawing.Point(0, 0);
        this.grbGrid.Name = "grbGrid";
        this.grbGrid.Size = new System.Drawing.Size(323, 318);
        this.grbGrid.TabIndex = 1;
        this.grbGrid.TabStop = false;
        this.grbGrid.Text = "grbGeneral";
        // 
        // pnlLineColor
        // 
        this.pnlLineColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.pnlLineColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.pnlLineColor.Location = new System.Drawing.Point(220, 64);
        this.pnlLineColor.Name = "pnlLineColor";
        this.pnlLineColor.Size = new System.Drawing.Size(88, 22);
        this.pnlLineColor.TabIndex = 4;
        // 
        // GridOptionControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.grbGrid);
        this.Name = "GridOptionControl";
        this.Size = new System.Drawing.Size(323, 318);
        this.tlpGrid.ResumeLayout(false);
        this.tlpGrid.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.updLineSpacing)).EndInit();
        this.grbGrid.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tlpGrid;
    private System.Windows.Forms.Label lblLineColor;
    private System.Windows.Forms.NumericUpDown updLineSpacing;
    private System.Windows.Forms.Label lblLineSpacing;
    private System.Windows.Forms.GroupBox grbGrid;
    private System.Windows.Forms.CheckBox chkGridActive;
    private System.Windows.Forms.ColorDialog dlgColor;
    private System.Windows.Forms.Button btnLineColor;
    private System.Windows.Forms.Panel pnlLineColor;
  }
}
