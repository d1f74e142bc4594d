namespace TrackPLAN.UserInterface.Forms
{
  partial class GridOptionsDialog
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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.grbGridOptions = new System.Windows.Forms.GroupBox();
      this.tlpLayer = new System.Windows.Forms.TableLayoutPanel();
      this.btnChangeLineColor = new System.Windows.Forms.Button();
      this.pnlLineColor = new System.Windows.Forms.Panel();
      this.lblLineSpacing = new System.Windows.Forms.Label();
      this.updLineSpacing = new System.Windows.Forms.NumericUpDown();
      this.lblLineColor = new System.Windows.Forms.Label();
      this.flpButtons = new System.Windows.Forms.FlowLayoutPanel();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnOk = new System.Windows.Forms.Button();
      this.dlgColors = new System.Windows.Forms.ColorDialog();
      this.grbGridOptions.SuspendLayout();
      this.tlpLayer.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.updLineSpacing)).BeginInit();
      this.flpButtons.SuspendLayout();
      this.SuspendLayout();
      // 
      // grbGridOptions
      // 
      this.grbGridOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.grbGridOptions.Controls.Add(this.tlpLayer);
      this.grbGridOptions.Location = new System.Drawing.Point(12, 12);
      this.grbGridOptions.Name = "grbGridOptions";
      this.grbGridOptions.Size = new System.Drawing.Size(330, 86);
      this.grbGridOptions.TabIndex = 0;
      this.grbGridOptions.TabStop = false;
      this.grbGridOptions.Text = "grbGridOptions";
      // 
      // tlpLayer
      // 
      this.tlpLayer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.tlpLayer.ColumnCount = 3;
      this.tlpLayer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
      this.tlpLayer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpLayer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
      this.tlpLayer.Controls.Add(this.btnChangeLineColor, 2, 1);
      this.tlpLayer.Controls.Add(this.pnlLineColor, 1, 1);
      this.tlpLayer.Controls.Add(this.lblLineSpacing, 0, 0);
      this.tlpLayer.Controls.Add(this.updLineSpacing, 1, 0);
      this.tlpLayer.Controls.Add(this.lblLineColor, 0, 1);
      this.tlpLayer.Location = new System.Drawing.Point(6, 19);
      this.tlpLayer.Name = "tlpLayer";
      this.tlpLayer.RowCount = 3;
      this.tlpLayer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tlpLayer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tlpLayer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tlpLayer.Size = new System.Drawing.Size(318, 61);
      this.tlpLayer.TabIndex = 1;
      // 
      // btnChangeLineColor
      // 
      this.btnChangeLineColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.btnChangeLineColor.Location = new System.Drawing.Point(241, 33);
      this.btnChangeLineColor.Name = "btnChangeLineColor";
      this.btnChangeLineColor.Size = new System.Drawing.Size(74, 23);
      this.btnChangeLineColor.TabIndex = 5;
      this.btnChangeLineColor.Text = "btnChangeLineColor";
      this.btnChangeLineColor.UseVisualStyleBackColor = true;
      this.btnChangeLineColor.Click += new System.EventHandler(this.btnChangeLineColor_Click);
      // 
      // pnlLineColor
      // 
      this.pnlLineColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.pnlLineColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pnlLineColor.Location = new System.Drawing.Point(153, 35);
      this.pnlLineColor.Name = "pnlLineColor";
      this.pnlLineColor.Size = new System.Drawing.Size(82, 20);
      this.pnlLineColor.TabIndex = 4;
      // 
      // lblLineSpacing
      // 
      this.lblLineSpacing.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblLineSpacing.AutoSize = true;
      this.lblLineSpacing.Location = new System.Drawing.Point(3, 8);
      this.lblLineSpacing.Name = "lblLineSpacing";
      this.lblLineSpacing.Size = new System.Drawing.Size(76, 13);
      this.lblLineSpacing.TabIndex = 8;
      this.lblLineSpacing.Text = "lblLineSpacing";
      // 
      // updLineSpacing
      // 
      this.updLineSpacing.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.tlpLayer.SetColumnSpan(this.updLineSpacing, 2);
      this.updLineSpacing.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
      this.updLineSpacing.Location = new System.Drawing.Point(153, 5);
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
      this.updLineSpacing.Size = new System.Drawing.Size(162, 20);
      this.updLineSpacing.TabIndex = 9;
      this.updLineSpacing.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
      // 
      // lblLineColor
      // 
      this.lblLineColor.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblLineColor.AutoSize = true;
      this.lblLineColor.Location = new System.Drawing.Point(3, 38);
      this.lblLineColor.Name = "lblLineColor";
      this.lblLineColor.Size = new System.Drawing.Size(61, 13);
      this.lblLineColor.TabIndex = 10;
      this.lblLineColor.Text = "lblLineColor";
      // 
      // flpButtons
      // 
      this.flpButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.flpButtons.AutoSize = true;
      this.flpButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.flpButtons.Controls.Add(this.btnCancel);
      this.flpButtons.Controls.Add(this.btnOk);
      this.flpButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
      this.flpButtons.Location = new System.Drawing.Point(180, 104);
      this.flpButtons.Name = "flpButtons";
      this.flpButtons.Size = new System.Drawing.Size(162, 29);
      this.flpButtons.TabIndex = 2;
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(84, 3);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 1;
      this.btnCancel.Text = "btnCancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // btnOk
      // 
      this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOk.Location = new System.Drawing.Point(3, 3);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(75, 23);
      this.btnOk.TabIndex = 0;
      this.btnOk.Text = "btnOk";
      this.btnOk.UseVisualStyleBackColor = true;
      // 
      // dlgColors
      // 
      this.dlgColors.AnyColor = true;
      // 
      // GridOptionsDialog
      // 
      this.AcceptButton = this.btnOk;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(354, 145);
      this.Controls.Add(this.flpButtons);
      this.Controls.Add(this.grbGridOptions);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "GridOptionsDialog";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "GridOptionsDialog";
      this.grbGridOptions.ResumeLayout(false);
      this.tlpLayer.ResumeLayout(false);
      this.tlpLayer.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.updLineSpacing)).EndInit();
      this.flpButtons.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.GroupBox grbGridOptions;
    private System.Windows.Forms.FlowLayoutPanel flpButtons;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.TableLayoutPanel tlpLayer;
    private System.Windows.Forms.Button btnChangeLineColor;
    private System.Windows.Forms.Panel pnlLineColor;
    private System.Windows.Forms.Label lblLineSpacing;
    private System.Windows.Forms.NumericUpDown updLineSpacing;
    private System.Windows.Forms.Label lblLineColor;
    private System.Windows.Forms.ColorDialog dlgColors;
  }
}
