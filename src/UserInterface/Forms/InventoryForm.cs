/*
 * Shows the tracks placed on the layout per catalog next to the stock count, limited to the layers
 * checked in the list. Load fills the layer list first and then the grid, since the grid reads the
 * checked layers. Every check change rebuilds the whole grid. The select button passes the current
 * row's track to the module facade.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using TrackPLAN.BusinessComponents.Catalog;
using TrackPLAN.BusinessComponents.Helpers;
using TrackPLAN.BusinessComponents.Layers;
using TrackPLAN.BusinessComponents.Track;
using TrackPLAN.DataAccess.Catalog;
using TrackPLAN.DataAccess.Layout;

using TrackPLAN.Resources;

namespace TrackPLAN.UserInterface.Forms
{
	#region Class Declaration
	/// <summary>
	/// Shows the tracks used on the layout per catalog, compared with the available stock.
	/// </summary>
	internal partial class InventoryForm : System.Windows.Forms.Form
	{

		#region Lifecycle
		public InventoryForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			InterfaceHelper.InitializeFormInterface(this);

			Icon = SR.TrackPLAN;
		}
		#endregion

		#region Events
		private void InventoryForm_Load(object sender, EventArgs e)
		{
			PopulateLayers();
			PopulateGrid();
		}

		private void lsvLayers_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			PopulateGrid();
		}

		private void btnSelect_Click(object sender, EventArgs e)
		{
			// CurrentRow is null when the grid has no rows. Each row's Tag holds a clone of the
			// catalog track set in PopulateGrid.
			if(grdInventory.CurrentRow != null && grdInventory.CurrentRow.Tag is TrackBusComp)
			{
				General.ModuleFacade.SelectAll((TrackBusComp) grdInventory.CurrentRow.Tag);
			}
		}
		#endregion

		#region Routines
		#region Populate
		private void PopulateLayers()
		{
			lsvLayers.SuspendLayout();
			lsvLayers.Items.Clear();

			if(General.ModuleFacade != null)
			{
				foreach(Layer oLayer in General.ModuleFacade.Layers)
				{
					// The Layer is kept in Tag so the checked items can be mapped back to layers.
					// The initial check state follows Layer.Visible.
					ListViewItem oLayerItem = new ListViewItem(oLayer.Name);
					oLayerItem.Tag = oLayer;
					oLayerItem.Checked = oLayer.Visible;
					lsvLayers.Items.Add(oLayerItem);
				}
			}

			lsvLayers.ResumeLayout();
		}

		private void PopulateGrid()
		{
			if(General.ModuleFacade != null)
			{
				// Layer membership is tested by reference against this list, so only tracks on
				// checked layers are counted.
				ArrayList oLayers = ConsideredLayers();
				grdInventory.Rows.Clear();
				// fill a list of all tracks with data
				foreach(CatalogBusComp Catalog in General.Catalogs)
				{
					foreach(TrackBusComp Track in Catalog)
					{
						// start counting
						int iCount = 0;
						// Every layout track is scanned once for each catalog track. A track
						// matches only when both its catalog reference and its Ref match.
						foreach(TrackBusComp CountTrack in General.ModuleFacade.Module.Tracks)
						{
							// count instances
							if(CountTrack.Catalog.Reference == Catalog.Profile.Reference &&
								CountTrack.Ref == Track.Ref && oLayers.Contains(CountTrack.Layer))
							{
								iCount++;
							}
						}
						// if instances found, write row
						if(iCount > 0)
						{
							int iStock = General.Stock.GetCount(Catalog.Profile.Reference, Track.Ref);
							// Missing is never negative. A count of 3 with a stock of 5 gives 0; a
							// count of 7 with a stock of 5 gives 2.
							int iMissing = Math.Max(iCount - iStock, 0);
							object[] oRow = {Catalog.Profile.Name, 
											   Track.Ref, 
											   Track.Name, 
											   iCount, 
											   iStock, 
											   iMissing };
							int iIndex = grdInventory.Rows.Add(oRow);
							grdInventory.Rows[iIndex].Tag = Track.Clone();
						}
					}
				}
			}
		}

		private bool LayerConsidered(Layer layer)
		{
			// Returns true only when the layer is the same instance as a checked item's Tag.
			foreach(ListViewItem oItem in lsvLayers.CheckedItems)
			{
				if((Layer) oItem.Tag == layer)
				{
					return true;
				}
			}
			return false;
		}

		private ArrayList ConsideredLayers()
		{
			ArrayList oList = new ArrayList();
			foreach(ListViewItem oItem in lsvLayers.CheckedItems)
			{
				oList.Add((Layer) oItem.Tag);
			}
			return oList;
		}
		#endregion
		#endregion
	}
	#endregion Class Declaration
}
