using System;
using System.Windows.Forms;
using TrackPLAN.BusinessComponents.Catalog;
using TrackPLAN.BusinessComponents.Helpers;
using TrackPLAN.Resources;

namespace TrackPLAN.UserInterface.Forms {
    /// <summary>Form allowing user to edit the stock. Can be used for any type of rails available in modules built-in or imported. Rails in stock against the original type cannot be moved in another type.</summary>
    internal partial class StockForm : Form {
        /// <summary>Creates and initializes a form for stock editing.</summary>
        public StockForm() {
            this.InitializeComponent();
            // Standard initializations
            InterfaceHelper.InitializeFormInterface(this);
            this.Icon = SR.TrackPLAN;
        }

        #region Handled events

        /// <summary>
        /// The grid is filled at Load, after the constructor has run InitializeComponent and the
        /// shared interface setup.
        /// </summary>
        private void StockForm_Load(object sender, EventArgs e) {
            this.PopulateGrid();
        }
        private void btnOk_Click(object sender, EventArgs e) {
            // Save happens before Close. btnOk has no DialogResult, so it must close the form
            // itself. Cancel closes through its DialogResult without saving.
            this.SaveGrid();
            this.Close();
        }
        private void grdStock_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            var cell = this.grdStock.Rows[e.RowIndex].Cells[e.ColumnIndex];
            int newValue = 0;
            // Text that does not parse, such as "abc", becomes 0. Negative numbers are kept here
            // but are never added to the stock on save.
            int.TryParse(cell.Value.ToString(), out newValue);
            cell.Value = newValue;
        }

        #endregion

        /// <summary>Populate stock grid. All rails are present even those with 0 units in stock.</summary>
        private void PopulateGrid() {
            // Populate all rails
            foreach (var catalog in General.Catalogs) {
                // Inactive catalogues get no rows, so SaveGrid never touches their stock.
                if (!catalog.Active) continue;
                foreach (var track in catalog) {
                    // Get stock
                    var stockItem = General.Stock.GetItem(catalog.Profile.Reference, track.Ref);
                    var values = new object[] { catalog.Profile.Name, track.Ref, track.Name, stockItem.Count };
                    var index = this.grdStock.Rows.Add(values);
                    // The row keeps the stock item it came from, so SaveGrid writes back to that
                    // same object.
                    this.grdStock.Rows[index].Tag = stockItem;
                }
            }
        }
        /// <summary>Save the grid. All rails are saved but rails in stock only are added to General.Stock object</summary>
        private void SaveGrid() {
            foreach (DataGridViewRow row in this.grdStock.Rows) {
                // We ignore empty or rows without StockItem
                if (row.Tag == null || !(row.Tag is StockItem)) continue;
                StockItem stockItem = (StockItem)row.Tag;
                var countString = row.Cells[this.grdcCount.Name].Value.ToString();
                int count = 0;
                int.TryParse(countString, out count);
                // Store value in StockItem (may not be saved)
                if (stockItem.Count > 0) {
                    // There were some previously saved
                    stockItem.Count = 0;
                    // A previously stored item is removed first and only re-added if the new count
                    // is positive. A count of 0 or less drops it from the stock.
                    General.Stock.Remove(stockItem);
                }
                if (count > 0) {
                    // We set the new value
                    stockItem.Count = count;
                    General.Stock.Add(stockItem);
                }
            }
            // We save the catalog
            General.SaveStock();
        }
    }
}
