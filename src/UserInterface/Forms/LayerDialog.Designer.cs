namespace TrackPLAN.UserInterface.Forms
{
  partial class LayerDialog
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
      this.lblName = new System.Windows.Forms.Label();
      this.txtName = new System.Windows.Forms.TextBox();
      this.lblLanesColor = new System.Windows.Forms.Label();
      this.pnlLanesColor = new System.Windows.Forms.Panel();
      this.btnLanesColor = new System.Windows.Forms.Button();
      this.lblTrackColor = new System.Windows.Forms.Label();
      this.pnlTrackColor = new System.Windows.Forms.Panel();
      this.btnTrackColor = new System.Windows.Forms.Button();
      this.lblLabelColor = new System.Windows.Forms.Label();
      this.pnlLabelColor = new System.Windows.Forms.Panel();
      this.btnLabelColor = new System.Windows.Forms.Button();
      this.btnOk = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.dlgColor = new System.Windows.Forms.ColorDialog();
      this.SuspendLayout();
      // 
      // lblName
      // 
      this.lblName.Location = new System.Drawing.Point(12, 15);
      this.lblName.Name = "lblName";
      this.lblName.Size = new System.Drawing.Size(120, 20);
      this.lblName.Text = "lblName";
      // 
      // txtName
      // 
      this.txtName.Location = new System.Drawing.Point(138, 12);
      this.txtName.Name = "txtName";
      this.txtName.Size = new System.Drawing.Size(180, 20);
      this.txtName.TabIndex = 0;
      // 
      // lblLanesColor
      // 
      this.lblLanesColor.Location = new System.Drawing.Point(12, 45);
      this.lblLanesColor.Name = "lblLanesColor";
      this.lblLanesColor.Size = new System.Drawing.Size(120, 20);
      this.lblLanesColor.Text = "lblLanesColor";
      // 
      // pnlLanesColor
      // 
      this.pnlLanesColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pnlLanesColor.Location = new System.Drawing.Point(138, 42);
      this.pnlLanesColor.Name = "pnlLanesColor";
      this.pnlLanesColor.Size = new System.Drawing.Size(90, 23);
      // 
      // btnLanesColor
      // 
      this.btnLanesColor.Location = new System.Drawing.Point(243, 42);
      this.btnLanesColor.Name = "btnLanesColor";
      this.btnLanesColor.Size = new System.Drawing.Size(75, 23);
      this.btnLanesColor.TabIndex = 1;
      this.btnLanesColor.Tag = this.pnlLanesColor;
      this.btnLanesColor.Text = "btnLanesColor";
      this.btnLanesColor.Click += new System.EventHandler(this.btnColor_Click);
      // 
      // lblTrackColor
      // 
      this.lblTrackColor.Location = new System.Drawing.Point(12, 75);
      this.lblTrackColor.Name = "lblTrackColor";
      this.lblTrackColor.Size = new System.Drawing.Size(120, 20);
      this.lblTrackColor.Text = "lblTrackColor";
      // 
      // pnlTrackColor
      // 
      this.pnlTrackColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pnlTrackColor.Location = new System.Drawing.Point(138, 72);
      this.pnlTrackColor.Name = "pnlTrackColor";
      this.pnlTrackColor.Size = new System.Drawing.Size(90, 23);
      // 
      // btnTrackColor
      // 
      this.btnTrackColor.Location = new System.Drawing.Point(243, 72);
      this.btnTrackColor.Name = "btnTrackColor";
      this.btnTrackColor.Size = new System.Drawing.Size(75, 23);
      this.btnTrackColor.TabIndex = 2;
      this.btnTrackColor.Tag = this.pnlTrackColor;
      this.btnTrackColor.Text = "btnTrackColor";
      this.btnTrackColor.Click += new System.EventHandler(this.btnColor_Click);
      // 
      // lblLabelColor
      // 
      this.lblLabelColor.Location = new System.Drawing.Point(12, 105);
      this.lblLabelColor.Name = "lblLabelColor";
      this.lblLabelColor.Size = new System.Drawing.Size(120, 20);
      this.lblLabelColor.Text = "lblLabelColor";
      // 
      // pnlLabelColor
      // 
      this.pnlLabelColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pnlLabelColor.Location = new System.Drawing.Point(138, 102);
      this.pnlLabelColor.Name = "pnlLabelColor";
      this.pnlLabelColor.Size = new System.Drawing.Size(90, 23);
      // 
      // btnLabelColor
      // 
      this.btnLabelColor.Location = new System.Drawing.Point(243, 102);
      this.btnLabelColor.Name = "btnLabelColor";
      this.btnLabelColor.Size = new System.Drawing.Size(75, 23);
      this.btnLabelColor.TabIndex = 3;
      this.btnLabelColor.Tag = this.pnlLabelColor;
      this.btnLabelColor.Text = "btnLabelColor";
      this.btnLabelColor.Click += new System.EventHandler(this.btnColor_Click);
      // 
      // btnOk
      // 
      this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOk.Location = new System.Drawing.Point(162, 140);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(75, 23);
      this.btnOk.TabIndex = 4;
      this.btnOk.Text = "btnOk";
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(243, 140);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 5;
      this.btnCancel.Text = "btnCancel";
      // 
      // LayerDialog
      // 
      this.AcceptButton = this.btnOk;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(330, 175);
      this.Controls.Add(this.lblName);
      this.Controls.Add(this.txtName);
      this.Controls.Add(this.lblLanesColor);
      this.Controls.Add(this.pnlLanesColor);
      this.Controls.Add(this.btnLanesColor);
      this.Controls.Add(this.lblTrackColor);
      this.Controls.Add(this.pnlTrackColor);
      this.Controls.Add(this.btnTrackColor);
      this.Controls.Add(this.lblLabelColor);
      this.Controls.Add(this.pnlLabelColor);
      this.Controls.Add(this.btnLabelColor);
      this.Controls.Add(this.btnOk);
      this.Controls.Add(this.btnCancel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "LayerDialog";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "LayerDialog";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.Label lblName;
    private System.Windows.Forms.TextBox txtName;
    private System.Windows.Forms.Label lblLanesColor;
    private System.Windows.Forms.Panel pnlLanesColor;
    private System.Windows.Forms.Button btnLanesColor;
    private System.Windows.Forms.Label lblTrackColor;
    private System.Windows.Forms.Panel pnlTrackColor;
    private System.Windows.Forms.Button btnTrackColor;
    private System.Windows.Forms.Label lblLabelColor;
    private System.Windows.Forms.Panel pnlLabelColor;
    private System.Windows.Forms.Button btnLabelColor;
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.ColorDialog dlgColor;
  }
}
