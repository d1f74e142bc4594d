using System;
using System.Windows.Forms;
using System.Drawing;

using TrackPLAN.UserInterface.UserControls.Layout;

namespace TrackPLAN.UserInterface.Forms
{
    public partial class ViewPortDialog : Form
	{
		#region Méthodes

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		private System.ComponentModel.IContainer components;

		#region Code généré par le Concepteur Windows Form

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewPortDialog));
            this.host = new System.Windows.Forms.Integration.ElementHost();
            this.SuspendLayout();
            // 
            // host
            // 
            this.host.Dock = System.Windows.Forms.DockStyle.Fill;
            this.host.Location = new System.Drawing.Point(0, 0);
            this.host.Name = "host";
            this.host.Size = new System.Drawing.Size(692, 447);
            this.host.TabIndex = 0;
            this.host.Child = null;
            // 
            // ViewPortDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(692, 447);
            this.Controls.Add(this.host);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ViewPortDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Vue en 3D";
            this.Load += new System.EventHandler(this.ViewPortDialog_Load);
            this.ResumeLayout(false);

		}
		#endregion
		#endregion

        #region Code généré par le Designer

        private System.Windows.Forms.Integration.ElementHost host;

        #endregion
	}
}
