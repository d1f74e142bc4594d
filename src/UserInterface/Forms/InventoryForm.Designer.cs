#pragma warning disable 1591

namespace TrackPLAN.UserInterface.Forms
{
	partial class InventoryForm
	{
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.FlowLayoutPanel flpButtons;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.GroupBox grbInventory;
		private System.Windows.Forms.DataGridView grdInventory;
		private System.Windows.Forms.Button btnSelect;
		private System.Windows.Forms.DataGridViewTextBoxColumn grdcCatalog;
		private System.Windows.Forms.DataGridViewTextBoxColumn grdcReference;
		private System.Windows.Forms.DataGridViewTextBoxColumn grdcName;
		private System.Windows.Forms.DataGridViewTextBoxColumn grdcCount;
		private System.Windows.Forms.DataGridViewTextBoxColumn grdcStock;
		private System.Windows.Forms.DataGridViewTextBoxColumn grdcMissing;
		private System.Windows.Forms.ListView lsvLayers;


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">if set to <c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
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
			flpButtons = new System.Windows.Forms.FlowLayoutPanel();
			btnClose = new System.Windows.Forms.Button();
			btnSelect = new System.Windows.Forms.Button();
			grbInventory = new System.Windows.Forms.GroupBox();
			grdInventory = new System.Windows.Forms.DataGridView();
			grdcCatalog = new System.Windows.Forms.DataGridViewTextBoxColumn();
			grdcReference = new System.Windows.Forms.DataGridViewTextBoxColumn();
			grdcName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			grdcCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
			grdcStock = new System.Windows.Forms.DataGridViewTextBoxColumn();
			grdcMissing = new System.Windows.Forms.DataGridViewTextBoxColumn();
			lsvLayers = new System.Windows.Forms.ListView();
			flpButtons.SuspendLayout();
			grbInventory.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(grdInventory)).BeginInit();
			SuspendLayout();
			// 
			// flpButtons
			// 
			flpButtons.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			flpButtons.AutoSize = true;
			flpButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			flpButtons.Controls.Add(btnClose);
			flpButtons.Controls.Add(btnSelect);
			flpButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			flpButtons.Location = new System.Drawing.Point(569, 314);
			flpButtons.Name = "flpButtons";
			flpButtons.Size = new System.Drawing.Size(162, 29);
			flpButtons.TabIndex = 3;
			// 
			// btnClose
			// 
			btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnClose.Location = new System.Drawing.Point(84, 3);
			btnClose.Name = "btnClose";
			btnClose.Size = new System.Drawing.Size(75, 23);
			btnClose.TabIndex = 1;
			btnClose.Text = "btnClose";
			btnClose.UseVisualStyleBackColor = true;
			// 
			// btnSelect
			// 
			btnSelect.Location = new System.Drawing.Point(3, 3);
			btnSelect.Name = "btnSelect";
			btnSelect.Size = new System.Drawing.Size(75, 23);
			btnSelect.TabIndex = 2;
			btnSelect.Text = "btnSelect";
			btnSelect.UseVisualStyleBackColor = true;
			btnSelect.Click += new System.EventHandler(btnSelect_Click);
			// 
			// grbInventory
			// 
			grbInventory.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			grbInventory.Controls.Add(lsvLayers);
			grbInventory.Controls.Add(grdInventory);
			grbInventory.Location = new System.Drawing.Point(12, 12);
			grbInventory.Name = "grbInventory";
			grbInventory.Size = new System.Drawing.Size(719, 296);
			grbInventory.TabIndex = 2;
			grbInventory.TabStop = false;
			grbInventory.Text = "grbInventory";
			// 
			// grdInventory
			// 
			grdInventory.AllowUserToAddRows = false;
			grdInventory.AllowUserToDeleteRows = false;
			grdInventory.AllowUserToResizeColumns = false;
			grdInventory.AllowUserToResizeRows = false;
			grdInventory.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			grdInventory.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			grdInventory.BackgroundColor = System.Drawing.SystemColors.Control;
			grdInventory.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			grdInventory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			grdInventory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { grdcCatalog, grdcReference, grdcName, grdcCount, grdcStock, grdcMissing });
			grdInventory.Location = new System.Drawing.Point(161, 19);
			grdInventory.MultiSelect = false;
			grdInventory.Name = "grdInventory";
			grdInventory.ReadOnly = true;
			grdInventory.RowHeadersVisible = false;
			grdInventory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			grdInventory.ShowEditingIcon = false;
			grdInventory.Size = new System.Drawing.Size(552, 271);
			grdInventory.TabIndex = 0;
			// 
			// grdcCatalog
			// 
			grdcCatalog.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			grdcCatalog.HeaderText = "grdcCatalog";
			grdcCatalog.Name = "grdcCatalog";
			grdcCatalog.ReadOnly = true;
			grdcCatalog.Width = 89;
			// 
			// grdcReference
			// 
			grdcReference.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			grdcReference.HeaderText = "grdcReference";
			grdcReference.Name = "grdcReference";
			grdcReference.ReadOnly = true;
			grdcReference.Width = 103;
			// 
			// grdcName
			// 
			grdcName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			grdcName.HeaderText = "grdcName";
			grdcName.Name = "grdcName";
			grdcName.ReadOnly = true;
			// 
			// grdcCount
			// 
			grdcCount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			grdcCount.HeaderText = "grdcCount";
			grdcCount.Name = "grdcCount";
			grdcCount.ReadOnly = true;
			grdcCount.Width = 81;
			// 
			// grdcStock
			// 
			grdcStock.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			grdcStock.HeaderText = "grdcStock";
			grdcStock.Name = "grdcStock";
			grdcStock.ReadOnly = true;
			grdcStock.Width = 81;
			// 
			// grdcMissing
			// 
			grdcMissing.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			grdcMissing.HeaderText = "grdcMissing";
			grdcMissing.Name = "grdcMissing";
			grdcMissing.ReadOnly = true;
			grdcMissing.Width = 88;
			// 
			// lsvLayers
			// 
			lsvLayers.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			lsvLayers.CheckBoxes = true;
			lsvLayers.FullRowSelect = true;
			lsvLayers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			lsvLayers.HideSelection = false;
			lsvLayers.Location = new System.Drawing.Point(6, 19);
			lsvLayers.MultiSelect = false;
			lsvLayers.Name = "lsvLayers";
			lsvLayers.Size = new System.Drawing.Size(149, 271);
			lsvLayers.TabIndex = 10;
			lsvLayers.UseCompatibleStateImageBehavior = false;
			lsvLayers.View = System.Windows.Forms.View.List;
			lsvLayers.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(lsvLayers_ItemChecked);
			// 
			// InventoryForm
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = btnClose;
			ClientSize = new System.Drawing.Size(743, 355);
			Controls.Add(flpButtons);
			Controls.Add(grbInventory);
			MinimumSize = new System.Drawing.Size(600, 300);
			Name = "InventoryForm";
			ShowInTaskbar = false;
			Text = "InventoryForm";
			Load += new System.EventHandler(InventoryForm_Load);
			flpButtons.ResumeLayout(false);
			grbInventory.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(grdInventory)).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion
	}
}

#pragma warning restore 1591
