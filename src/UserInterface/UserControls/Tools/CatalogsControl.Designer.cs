namespace TrackPLAN.UserInterface.UserControls.Tools
{
    internal partial class CatalogsControl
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lsvCatalogs = new System.Windows.Forms.ListView();
            this.mnuTrack = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuTrackSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.btnClose = new System.Windows.Forms.Button();
            this.tlpCatalogs = new System.Windows.Forms.TableLayoutPanel();
            this.tlpCatalogsTitle = new System.Windows.Forms.TableLayoutPanel();
            this.lblCatalogsTitle = new System.Windows.Forms.Label();
            this.mnuTrack.SuspendLayout();
            this.tlpCatalogs.SuspendLayout();
            this.tlpCatalogsTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // lsvCatalogs
            // 
            this.lsvCatalogs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lsvCatalogs.ContextMenuStrip = this.mnuTrack;
            this.lsvCatalogs.Location = new System.Drawing.Point(4, 23);
            this.lsvCatalogs.Name = "lsvCatalogs";
            this.lsvCatalogs.Size = new System.Drawing.Size(176, 195);
            this.lsvCatalogs.TabIndex = 0;
            this.lsvCatalogs.UseCompatibleStateImageBehavior = false;
            this.lsvCatalogs.SelectedIndexChanged += new System.EventHandler(this.lsvCatalogs_SelectedIndexChanged);
            this.lsvCatalogs.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lsvCatalogs_MouseMove);
            this.lsvCatalogs.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lsvCatalogs_MouseDown);
            // 
            // mnuTrack
            // 
            this.mnuTrack.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuTrackSelectAll});
            this.mnuTrack.Name = "mnuTrack";
            this.mnuTrack.Size = new System.Drawing.Size(161, 26);
            this.mnuTrack.Opening += new System.ComponentModel.CancelEventHandler(this.mnuTrack_Opening);
            // 
            // mnuTrackSelectAll
            // 
            this.mnuTrackSelectAll.Name = "mnuTrackSelectAll";
            this.mnuTrackSelectAll.Size = new System.Drawing.Size(160, 22);
            this.mnuTrackSelectAll.Text = "mnuTrackSelectAll";
            this.mnuTrackSelectAll.Click += new System.EventHandler(this.mnuTrackSelectAll_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnClose.AutoSize = true;
            this.btnClose.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnClose.Location = new System.Drawing.Point(173, 3);
            this.btnClose.Margin = new System.Windows.Forms.Padding(1);
            this.btnClose.Name = "btnClose";
            this.btnClose.Padding = new System.Windows.Forms.Padding(0, 0, 2, 6);
            this.btnClose.Size = new System.Drawing.Size(8, 12);
            this.btnClose.TabIndex = 2;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // tlpCatalogs
            // 
            this.tlpCatalogs.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tlpCatalogs.ColumnCount = 1;
            this.tlpCatalogs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCatalogs.Controls.Add(this.lsvCatalogs, 0, 1);
            this.tlpCatalogs.Controls.Add(this.tlpCatalogsTitle, 0, 0);
            this.tlpCatalogs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpCatalogs.Location = new System.Drawing.Point(0, 0);
            this.tlpCatalogs.Name = "tlpCatalogs";
            this.tlpCatalogs.RowCount = 2;
            this.tlpCatalogs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.tlpCatalogs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCatalogs.Size = new System.Drawing.Size(184, 222);
            this.tlpCatalogs.TabIndex = 5;
            // 
            // tlpCatalogsTitle
            // 
            this.tlpCatalogsTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpCatalogsTitle.BackColor = System.Drawing.SystemColors.ControlDark;
            this.tlpCatalogsTitle.ColumnCount = 2;
            this.tlpCatalogsTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCatalogsTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpCatalogsTitle.Controls.Add(this.btnClose, 1, 0);
            this.tlpCatalogsTitle.Controls.Add(this.lblCatalogsTitle, 0, 0);
            this.tlpCatalogsTitle.Location = new System.Drawing.Point(1, 1);
            this.tlpCatalogsTitle.Margin = new System.Windows.Forms.Padding(0);
            this.tlpCatalogsTitle.Name = "tlpCatalogsTitle";
            this.tlpCatalogsTitle.RowCount = 1;
            this.tlpCatalogsTitle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCatalogsTitle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.tlpCatalogsTitle.Size = new System.Drawing.Size(182, 18);
            this.tlpCatalogsTitle.TabIndex = 5;
            // 
            // lblCatalogsTitle
            // 
            this.lblCatalogsTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCatalogsTitle.AutoEllipsis = true;
            this.lblCatalogsTitle.AutoSize = true;
            this.lblCatalogsTitle.Location = new System.Drawing.Point(3, 2);
            this.lblCatalogsTitle.Name = "lblCatalogsTitle";
            this.lblCatalogsTitle.Size = new System.Drawing.Size(78, 13);
            this.lblCatalogsTitle.TabIndex = 0;
            this.lblCatalogsTitle.Text = "lblCatalogsTitle";
            // 
            // CatalogsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpCatalogs);
            this.Name = "CatalogsControl";
            this.Size = new System.Drawing.Size(184, 222);
            this.Leave += new System.EventHandler(this.CatalogsControl_Leave);
            this.Enter += new System.EventHandler(this.CatalogsControl_Enter);
            this.mnuTrack.ResumeLayout(false);
            this.tlpCatalogs.ResumeLayout(false);
            this.tlpCatalogsTitle.ResumeLayout(false);
            this.tlpCatalogsTitle.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lsvCatalogs;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.TableLayoutPanel tlpCatalogs;
        private System.Windows.Forms.TableLayoutPanel tlpCatalogsTitle;
        private System.Windows.Forms.Label lblCatalogsTitle;
        private System.Windows.Forms.ContextMenuStrip mnuTrack;
        private System.Windows.Forms.ToolStripMenuItem mnuTrackSelectAll;
    }
}
