namespace TrackPLAN.UserInterface.UserControls.Tools
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using TrackPLAN.BusinessComponents.Catalog;
    using TrackPLAN.BusinessComponents.Helpers;
    using TrackPLAN.BusinessComponents.Track;
    using TrackPLAN.Resources;

    /// <summary>
    /// Catalogs control.
    /// </summary>
    internal partial class CatalogsControl : UserControl
    {
        #region Fields

        /// <summary>
        /// Indicates that the catalog track can be drag into the drawing area.
        /// </summary>
        private bool _catalogDragAllowed;

        /// <summary>
        /// Indicates whether the catalogs are visible.
        /// </summary>
        private bool _isActive;

        #endregion

        #region Events

        /// <summary>
        /// Raised when the user wants to close the Catalogs panel.
        /// </summary>
        public event EventHandler CatalogsClose;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <c>CatalogsControl</c> class.
        /// </summary>
        public CatalogsControl()
        {
            InitializeComponent();

            // Skips loading images and strings when hosted in the designer; DesignMode is not yet
            // set in a constructor, so the usage mode tells.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                Initialize();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Populates list of track catalogs.
        /// </summary>
        /// <param name="catalogList">Catalog List Bus Comp</param>
        public void Populate(CatalogListBusComp catalogList)
        {
            PopulateCatalogs(catalogList);
        }

        /// <summary>
        /// Called to save the track the copy clipboard. Called by MainForm.
        /// </summary>
        public bool SaveToClipboard()
        {
            // Copies only while the panel has focus, so a copy command from the main form is not
            // taken over by a stale catalog selection.
            if (_isActive && lsvCatalogs.SelectedItems.Count > 0)
            {
                TrackBusComp trackBusComp = (TrackBusComp)lsvCatalogs.SelectedItems[0].Tag;
                CatalogBusComp.SaveToClipboard(trackBusComp);
                return true;
            }

            return false;
        }

        #endregion

        #region Event Handlers

        private void lsvCatalogs_MouseDown(object sender, MouseEventArgs e)
        {
            // Marks that a button was pressed here; the next mouse move with the left button held
            // starts a drag, and any move clears the flag, so one press yields at most one drag.
            _catalogDragAllowed = true;
        }

        private void lsvCatalogs_MouseMove(object sender, MouseEventArgs e)
        {
            if (_catalogDragAllowed && e.Button == MouseButtons.Left && lsvCatalogs.SelectedItems.Count > 0)
            {
                // The dragged data is the list item's Tag, which this control always treats as a
                // TrackBusComp.
                lsvCatalogs.DoDragDrop(lsvCatalogs.SelectedItems[0].Tag, DragDropEffects.Copy);
            }

            _catalogDragAllowed = false;
        }

        private void lsvCatalogs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lsvCatalogs.SelectedItems.Count > 0)
            {
                // Keeps the shared catalog track in step with the selection; clearing the
                // selection clears it to null.
                General.CatalogTrack = (TrackBusComp)lsvCatalogs.SelectedItems[0].Tag;
            }
            else
            {
                General.CatalogTrack = null;
            }
        }

        private void mnuTrack_Opening(object sender, CancelEventArgs e)
        {
            Point point = lsvCatalogs.PointToClient(Control.MousePosition);
            ListViewItem item = lsvCatalogs.GetItemAt(point.X, point.Y);

            // The menu only opens when the right click lands on an item.
            e.Cancel = (item == null);

            // Select all needs an open module, so it is disabled while none exists.
            this.mnuTrackSelectAll.Enabled = (General.ModuleFacade != null);
        }

        private void CatalogsControl_Enter(object sender, EventArgs e)
        {
            tlpCatalogsTitle.BackColor = SystemColors.ActiveCaption;
            _isActive = true;
        }

        private void CatalogsControl_Leave(object sender, EventArgs e)
        {
            tlpCatalogsTitle.BackColor = SystemColors.ControlDark;
            _isActive = false;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            if (this.CatalogsClose != null)
            {
                this.CatalogsClose(this, e);
            }
        }

        /// <summary>
        /// Called to select all tracks of the same catalog. Called by the context menu popup.
        /// </summary>
        private void mnuTrackSelectAll_Click(object sender, EventArgs e)
        {
            // Acts on the shared catalog track, which mirrors the current list selection.
            General.ModuleFacade.SelectAll(General.CatalogTrack);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Performs the control's initialization.
        /// </summary>
        private void Initialize()
        {
            btnClose.Image = SR.Close;

            lsvCatalogs.Columns.Add("Tracks");
            lsvCatalogs.View = View.Details;
            lsvCatalogs.HeaderStyle = ColumnHeaderStyle.None;
            lsvCatalogs.FullRowSelect = true;
            lsvCatalogs.HideSelection = false;
            lsvCatalogs.MultiSelect = false;

            ImageList tracks = new ImageList();
            // These keys name the images that list items refer to by key.
            tracks.Images.Add(Constants.KeyTrackStraight, SR.Straight);
            tracks.Images.Add(Constants.KeyTrackCurve, SR.Curve);
            tracks.Images.Add(Constants.KeyTrackSplit, SR.Split);
            lsvCatalogs.SmallImageList = tracks;

            string context;
            InterfaceHelper.GetContextStrings("catalog", "select", out context);
            mnuTrackSelectAll.Text = context;
        }

        private void PopulateCatalogs(CatalogListBusComp catalogList)
        {
            // Groups and items are rebuilt inside one update so the list repaints once.
            lsvCatalogs.BeginUpdate();
            lsvCatalogs.Groups.Clear();
            lsvCatalogs.Items.Clear();

            catalogList.Populate(lsvCatalogs.Groups, lsvCatalogs.Items);
            // Resizing after populating fits the single column to the longest entry.
            lsvCatalogs.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);

            lsvCatalogs.EndUpdate();
        }
        #endregion
    }
}
