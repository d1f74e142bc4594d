namespace TrackPLAN.UserInterface.Forms {
  partial class ModuleForm {
    /// <summary>
    /// Methode pour la gestion du Designer - ne doit pas être
    /// modifiée à la main.
    /// </summary>
    private void InitializeComponent() {
      this.btnHiddenFocusTool = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // btnHiddenFocusTool
      // 
      this.btnHiddenFocusTool.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnHiddenFocusTool.ForeColor = System.Drawing.SystemColors.Control;
      this.btnHiddenFocusTool.Location = new System.Drawing.Point(10, 10);
      this.btnHiddenFocusTool.Name = "btnHiddenFocusTool";
      this.btnHiddenFocusTool.Size = new System.Drawing.Size(0, 0);
      this.btnHiddenFocusTool.TabIndex = 0;
      this.btnHiddenFocusTool.Text = "btnHiddenFocusTool";
      this.btnHiddenFocusTool.UseVisualStyleBackColor = true;
      // 
      // ModuleForm
      // 
      this.AllowDrop = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(566, 442);
      this.Controls.Add(this.btnHiddenFocusTool);
      this.DoubleBuffered = true;
      this.KeyPreview = true;
      this.Name = "ModuleForm";
      this.Text = "ModuleForm";
      this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ModuleForm_MouseDown);
      this.ResumeLayout(false);
    }
  }
}
