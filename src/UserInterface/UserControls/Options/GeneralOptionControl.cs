/*
 * Options page with two numeric fields for the MagnetiseDistance and GlueDistance settings.
 * LoadData copies the settings into the fields, SaveData writes them back as floats, and CheckData
 * always accepts.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TrackPLAN.ApplicationFramework.Interface;
using TrackPLAN.BusinessComponents.Helpers;

namespace TrackPLAN.UserInterface.UserControls.Options
{
	internal class GeneralOptionControl : UserControl, IOptionControl
	{
		#region Non user code.

        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel tlpGeneral;
		private System.Windows.Forms.Label lblMagnetiseDistance;
		private System.Windows.Forms.NumericUpDown updMagnetiseDistance;
		private System.Windows.Forms.Label lblGlueDistance;
		private System.Windows.Forms.NumericUpDown updGlueDistance;
		private System.Windows.Forms.GroupBox grbGeneral;
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.tlpGeneral = new System.Windows.Forms.TableLayoutPanel();
			this.lblMagnetiseDistance = new System.Windows.Forms.Label();
			this.updMagnetiseDistance = new System.Windows.Forms.NumericUpDown();
			this.lblGlueDistance = new System.Windows.Forms.Label();
			this.updGlueDistance = new System.Windows.Forms.NumericUpDown();
			this.grbGeneral = new System.Windows.Forms.GroupBox();
			this.tlpGeneral.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.updMagnetiseDistance)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.updGlueDistance)).BeginInit();
			this.grbGeneral.SuspendLayout();
			this.SuspendLayout();
			// 
			// tlpGeneral
			// 
			this.tlpGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tlpGeneral.ColumnCount = 2;
			this.tlpGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
			this.tlpGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.tlpGeneral.Controls.Add(this.lblMagnetiseDistance, 0, 0);
			this.tlpGeneral.Controls.Add(this.updMagnetiseDistance, 1, 0);
			this.tlpGeneral.Controls.Add(this.lblGlueDistance, 0, 1);
			this.tlpGeneral.Controls.Add(this.updGlueDistance, 1, 1);
			this.tlpGeneral.Location = new System.Drawing.Point(6, 19);
			this.tlpGeneral.Name = "tlpGeneral";
			this.tlpGeneral.RowCount = 6;
			this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpGeneral.Size = new System.Drawing.Size(311, 293);
			this.tlpGeneral.TabIndex = 0;
			// 
			// lblMagnetiseDistance
			// 
			this.lblMagnetiseDistance.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblMagnetiseDistance.AutoSize = true;
			this.lblMagnetiseDistance.Location = new System.Drawing.Point(3, 8);
			this.lblMagnetiseDistance.Name = "lblMagnetiseDistance";
			this.lblMagnetiseDistance.Size = new System.Drawing.Size(108, 13);
			this.lblMagnetiseDistance.TabIndex = 0;
			this.lblMagnetiseDistance.Text = "lblMagnetiseDistance";
			// 
			// updMagnetiseDistance
			// 
			this.updMagnetiseDistance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.updMagnetiseDistance.DecimalPlaces = 2;
			this.updMagnetiseDistance.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.updMagnetiseDistance.Location = new System.Drawing.Point(220, 5);
			this.updMagnetiseDistance.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.updMagnetiseDistance.Name = "updMagnetiseDistance";
			this.updMagnetiseDistance.Size = new System.Drawing.Size(88, 20);
			this.updMagnetiseDistance.TabIndex = 1;
			this.updMagnetiseDistance.Value = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			// 
			// lblGlueDistance
			// 
			this.lblGlueDistance.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblGlueDistance.AutoSize = true;
			this.lblGlueDistance.Location = new System.Drawing.Point(3, 38);
			this.lblGlueDistance.Name = "lblGlueDistance";
			this.lblGlueDistance.Size = new System.Drawing.Size(81, 13);
			this.lblGlueDistance.TabIndex = 0;
			this.lblGlueDistance.Text = "lblGlueDistance";
			// 
			// updGlueDistance
			// 
			this.updGlueDistance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.updGlueDistance.DecimalPlaces = 2;
			this.updGlueDistance.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.updGlueDistance.Location = new System.Drawing.Point(220, 35);
			this.updGlueDistance.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.updGlueDistance.Name = "updGlueDistance";
			this.updGlueDistance.Size = new System.Drawing.Size(88, 20);
			this.updGlueDistance.TabIndex = 1;
			this.updGlueDistance.Value = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			// 
			// grbGeneral
			// 
			this.grbGeneral.Controls.Add(this.tlpGeneral);
			this.grbGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grbGeneral.Location = new System.Drawing.Point(0, 0);
			this.grbGeneral.Name = "grbGeneral";
			this.grbGeneral.Size = new System.Drawing.Size(323, 318);
			this.grbGeneral.TabIndex = 1;
			this.grbGeneral.TabStop = false;
			this.grbGeneral.Text = "grbGeneral";
			// 
			// GeneralOptionControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grbGeneral);
			this.Name = "GeneralOptionControl";
			this.Size = new System.Drawing.Size(323, 318);
			this.tlpGeneral.ResumeLayout(false);
			this.tlpGeneral.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.updMagnetiseDistance)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.updGlueDistance)).EndInit();
			this.grbGeneral.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
		
		public GeneralOptionControl()
		{
			InitializeComponent();
			// Runs after InitializeComponent so that the controls it is given already exist.
			InterfaceHelper.InitializeFormInterface(this);
		}

		#region IOptionControl Members

		void IOptionControl.LoadData(object data)
		{
			// The data argument is ignored. A stored value outside the Minimum set in
			// InitializeComponent or the default Maximum of 100 makes the assignment throw
			// ArgumentOutOfRangeException.
			updMagnetiseDistance.Value = (decimal)TrackPLAN.Properties.Settings.Default.MagnetiseDistance;
			updGlueDistance.Value = (decimal)TrackPLAN.Properties.Settings.Default.GlueDistance;
		}

		bool IOptionControl.CheckData()
		{
			return true;
		}

		void IOptionControl.SaveData()
		{
			// Only assigns the settings values; nothing here calls Save on them.
			TrackPLAN.Properties.Settings.Default.MagnetiseDistance = (float)updMagnetiseDistance.Value;
			TrackPLAN.Properties.Settings.Default.GlueDistance = (float)updGlueDistance.Value;
		}

		#endregion
	}
}
