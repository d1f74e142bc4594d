namespace TrackPLAN.UserInterface.Forms
{
  partial class ActivationDialog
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
      this.lblEmail = new System.Windows.Forms.Label();
      this.txtEmail = new System.Windows.Forms.TextBox();
      this.lblKey = new System.Windows.Forms.Label();
      this.txtKey = new System.Windows.Forms.TextBox();
      this.btnOk = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // lblEmail
      // 
      this.lblEmail.Location = new System.Drawing.Point(12, 15);
      this.lblEmail.Name = "lblEmail";
      this.lblEmail.Size = new System.Drawing.Size(100, 20);
      this.lblEmail.Text = "lblEmail";
      // 
      // txtEmail
      // 
      this.txtEmail.Location = new System.Drawing.Point(118, 12);
      this.txtEmail.Name = "txtEmail";
      this.txtEmail.Size = new System.Drawing.Size(250, 20);
      this.txtEmail.TabIndex = 0;
      // 
      // lblKey
      // 
      this.lblKey.Location = new System.Drawing.Point(12, 45);
      this.lblKey.Name = "lblKey";
      this.lblKey.Size = new System.Drawing.Size(100, 20);
      this.lblKey.Text = "lblKey";
      // 
      // txtKey
      // 
      this.txtKey.Location = new System.Drawing.Point(118, 42);
      this.txtKey.Name = "txtKey";
      this.txtKey.Size = new System.Drawing.Size(250, 20);
      this.txtKey.TabIndex = 1;
      // 
      // btnOk
      // 
      this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOk.Location = new System.Drawing.Point(212, 75);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(75, 23);
      this.btnOk.TabIndex = 2;
      this.btnOk.Text = "btnOk";
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(293, 75);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 3;
      this.btnCancel.Text = "btnCancel";
      // 
      // ActivationDialog
      // 
      this.AcceptButton = this.btnOk;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(380, 110);
      this.Controls.Add(this.lblEmail);
      this.Controls.Add(this.txtEmail);
      this.Controls.Add(this.lblKey);
      this.Controls.Add(this.txtKey);
      this.Controls.Add(this.btnOk);
      this.Controls.Add(this.btnCancel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ActivationDialog";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "ActivationDialog";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.Label lblEmail;
    private System.Windows.Forms.TextBox txtEmail;
    private System.Windows.Forms.Label lblKey;
    private System.Windows.Forms.TextBox txtKey;
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Button btnCancel;
  }
}
