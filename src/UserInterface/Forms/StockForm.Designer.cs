#pragma warning disable 1591

namespace TrackPLAN.UserInterface.Forms
{
    partial class StockForm
    {
        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.FlowLayoutPanel flpButtons;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.GroupBox grbStock;
		private System.Windows.Forms.DataGridView grdStock;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.DataGridViewTextBoxColumn grdcCatalog;
		private System.Windows.Forms.DataGridViewTextBoxColumn grdcReference;
		private System.Windows.Forms.DataGridViewTextBoxColumn grdcName;
		private System.Windows.Forms.DataGridViewTextBoxColumn grdcCount;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
        #region Windows Form Designer generated code

        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.flpButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.grbStock = new System.Windows.Forms.GroupBox();
            this.grdStock = new System.Windows.Forms.DataGridView();
            this.grdcCatalog = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grdcReference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grdcName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grdcCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flpButtons.SuspendLayout();
            this.grbStock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdStock)).BeginInit();
            this.SuspendLayout();
            // 
            // flpButtons
            // 
            this.flpButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.flpButtons.AutoSize = true;
            this.flpButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flpButtons.Controls.Add(this.btnCancel);
            this.flpButtons.Controls.Add(this.btnOk);
            this.flpButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpButtons.Location = new System.Drawing.Point(282, 306);
            this.flpButtons.Name = "flpButtons";
            this.flpButtons.Size = new System.Drawing.Size(162, 29);
            this.flpButtons.TabIndex = 3;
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
            this.btnOk.Location = new System.Drawing.Point(3, 3);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // grbStock
            // 
            this.grbStock.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grbStock.Controls.Add(this.grdStock);
            this.grbStock.Location = new System.Drawing.Point(12, 12);
            this.grbStock.Name = "grbStock";
            this.grbStock.Size = new System.Drawing.Size(432, 288);
            this.grbStock.TabIndex = 2;
            this.grbStock.TabStop = false;
            this.grbStock.Text = "grbStock";
            // 
            // grdStock
            // 
            this.grdStock.AllowUserToAddRows = false;
            this.grdStock.AllowUserToDeleteRows = false;
            this.grdStock.AllowUserToResizeColumns = false;
            this.grdStock.AllowUserToResizeRows = false;
            this.grdStock.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdStock.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.grdStock.BackgroundColor = System.Drawing.SystemColors.Control;
            this.grdStock.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.grdStock.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdStock.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.grdcCatalog,
            this.grdcReference,
            this.grdcName,
            this.grdcCount});
            this.grdStock.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.grdStock.Location = new System.Drawing.Point(6, 19);
            this.grdStock.MultiSelect = false;
            this.grdStock.Name = "grdStock";
            this.grdStock.RowHeadersVisible = false;
            this.grdStock.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdStock.ShowEditingIcon = false;
            this.grdStock.Size = new System.Drawing.Size(420, 263);
            this.grdStock.TabIndex = 0;
            this.grdStock.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdStock_CellEndEdit);
            // 
            // grdcCatalog
            // 
            this.grdcCatalog.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.grdcCatalog.HeaderText = "grdcCatalog";
            this.grdcCatalog.Name = "grdcCatalog";
            this.grdcCatalog.ReadOnly = true;
            this.grdcCatalog.Width = 89;
            // 
            // grdcReference
            // 
            this.grdcReference.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.grdcReference.HeaderText = "grdcReference";
            this.grdcReference.Name = "grdcReference";
            this.grdcReference.ReadOnly = true;
            this.grdcReference.Width = 103;
            // 
            // grdcName
            // 
            this.grdcName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.grdcName.HeaderText = "grdcName";
            this.grdcName.Name = "grdcName";
            this.grdcName.ReadOnly = true;
            // 
            // grdcCount
            // 
            this.grdcCount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.grdcCount.HeaderText = "grdcCount";
            this.grdcCount.Name = "grdcCount";
            this.grdcCount.Width = 81;
            // 
            // StockForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(456, 347);
            this.Controls.Add(this.flpButtons);
            this.Controls.Add(this.grbStock);
            this.Name = "StockForm";
            this.ShowInTaskbar = false;
            this.Text = "StockForm";
            this.Load += new System.EventHandler(this.StockForm_Load);
            this.flpButtons.ResumeLayout(false);
            this.grbStock.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdStock)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
        #endregion
    }
}
#pragma warning restore 1591
