/*
 * Context menu for a selected track. It lists all layers under a layers entry, with the track's
 * own layer checked, followed by slope calculation, delete selection and delete track. Command
 * clicks come back through MenuItemClick, which asks the module to do the work and raises
 * InvalidateNeeded with the region it returns. For the delete commands it also updates the
 * Selection and raises SelectionChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using TrackPLAN.BusinessComponents.Layout;
using TrackPLAN.BusinessComponents.Track;

namespace TrackPLAN.BusinessComponents.Context
{
	internal class SelectionContextBusComp : ContextBusComp
	{
		/// <summary>
		/// Bag name used to look up menu texts; each context code below is both the lookup key and
		/// the Tag matched in MenuItemClick.
		/// </summary>
		private const string InterfaceSelectionBag = "selection";
		private const string ContextCodeSlopeCalculation = "slopeCalculation";
		private const string ContextCodeDeleteSelection = "deleteSelection";
		private const string ContextCodeDeleteTrack = "deleteTrack";
		/// <summary>
		/// Parent entry only; a click on it reaches MenuItemClick with "layers", which matches no
		/// case, so nothing happens.
		/// </summary>
		private const string ContextCodeLayers = "layers";

		#region Field "Selection".

		private Selection _selection;
		
		#endregion
		#region Field "Track".

		private TrackBusComp _track;
		
		#endregion

		#region Constructor.

		public SelectionContextBusComp(ModuleBusComp module, float zoomLevel, Selection selection, TrackBusComp track)
			: base(module, zoomLevel)
		{
			_selection = selection;
			_track = track;
		}

		#endregion

		#region InitializeMenu override.

		protected override void InitializeMenu()
		{
			ToolStripMenuItem tSITop = AddItem(InterfaceSelectionBag, ContextCodeLayers, true, true);
			ToolStripMenuItem tSIEntry;
			foreach (TrackPLAN.BusinessComponents.Layers.Layer layer in General.ModuleFacade.Layers)
			{
				// Layer entries are added straight to the drop-down and not through AddItem, so
				// their Tag holds the Layer object and their clicks go only to Layer_Click.
				tSIEntry = (ToolStripMenuItem)tSITop.DropDownItems.Add(layer.Name);
				tSIEntry.Tag = layer;
				// Checking is managed by hand in Layer_Click, so that clicking the entry that is
				// already checked cannot uncheck it.
				tSIEntry.CheckOnClick = false;
				// The check mark follows the layer of the track this menu was opened for, not the
				// layers of the other selected tracks.
				if (_track.Layer == layer)
				{
					tSIEntry.Checked = true;
				}
				tSIEntry.Click += new EventHandler(Layer_Click);
			}

			// "-" yields a separator, so this click wiring never produces a command.
			AddItem("-");
			AddItem(InterfaceSelectionBag, ContextCodeSlopeCalculation, true, true);
			AddItem("-");
			AddItem(InterfaceSelectionBag, ContextCodeDeleteSelection, true, true);
			AddItem(InterfaceSelectionBag, ContextCodeDeleteTrack, true, true);
		}
		
		#endregion
		#region MenuItemClick override.
		#region Method "MenuItemClick".

		protected override void MenuItemClick(string contextName, ToolStripItem menuItem)
		{
			Region invalidateRegion;

			switch(contextName)
			{
				case ContextCodeSlopeCalculation:
					invalidateRegion = _module.CalculateSlope(_track, _zoomLevel);
					// A null region means there is nothing to redraw.
					if (invalidateRegion != null)
					{
						Invalidate(invalidateRegion);
					}
					break;
				case ContextCodeDeleteTrack:
					invalidateRegion = _module.DeleteTrack(_track, _zoomLevel);
					if (invalidateRegion != null)
					{
						Invalidate(invalidateRegion);
					}
					// Removing the track after the module deletes it lets Selection reset its
					// state and rebuild the outward ports without it.
					_selection.Remove(_track);
					SelChanged();
					break;
				case ContextCodeDeleteSelection:
					invalidateRegion = _module.DeleteSelection(_zoomLevel);
					if (invalidateRegion != null)
					{
						Invalidate(invalidateRegion);
					}
					// Clear resets every track's state before emptying the list and rebuilds the
					// ports, leaving none.
					_selection.Clear();
					SelChanged();
					break;
			}
		}
		
		/// <summary>
		/// Does nothing if the checked layer is clicked again; otherwise it moves the check to this
		/// entry and assigns the layer to every selected track. The redraw uses the facade's
		/// current zoom, not the zoom captured for this menu.
		/// </summary>
		private void Layer_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem tSI = (ToolStripMenuItem)sender;
			if (!tSI.Checked)
			{
				foreach (ToolStripMenuItem i in ((ToolStripMenuItem)tSI.OwnerItem).DropDownItems)
				{
					i.Checked = false;
				}
				_selection.Layer = (TrackPLAN.BusinessComponents.Layers.Layer)tSI.Tag;
				Invalidate(_selection.GetDrawRegion(General.ModuleFacade.ZoomLevel));
				tSI.Checked = true;
			}
		}

		#endregion
		#endregion
	}
}
