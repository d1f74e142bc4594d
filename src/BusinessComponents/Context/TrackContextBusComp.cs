using System;
using System.Drawing;
using System.Windows.Forms;
using TrackPLAN.BusinessComponents.Layers;
using TrackPLAN.BusinessComponents.Layout;
using TrackPLAN.BusinessComponents.Track;
using TrackPLAN.Resources;

namespace TrackPLAN.BusinessComponents.Context {
    /// <summary>Context menu for a track</summary>
    internal class TrackContextBusComp : ContextBusComp {
        /// <summary>Reference to TrackBag (dynamic context menu) code</summary>
        private const string InterfaceTrackBag = "track";
        /// <summary>Code for delete code</summary>
        private const string ContextCodeDelete = "delete";
        /// <summary>Code for layer items</summary>
        private const string ContextCodeLayers = "layers";

        /// <summary>Track clicked</summary>
        private TrackBusComp _track;

        /// <summary>Initializes track context menu</summary>
        /// <param name="module">Module definition</param>
        /// <param name="zoomLevel">Current zoom level</param>
        /// <param name="track">Track selected</param>
        public TrackContextBusComp(ModuleBusComp module, float zoomLevel, TrackBusComp track) : base(module, zoomLevel) {
            this._track = track;
        }

        /// <summary>Initializes context menu</summary>
        protected override void InitializeMenu() {
            var layers = this.AddItem(InterfaceTrackBag, ContextCodeLayers, true, true);
            // Populates add layer menu
            foreach (Layer layer in General.ModuleFacade.Layers) {
                var menuItem = (ToolStripMenuItem)layers.DropDownItems.Add(layer.Name);
                menuItem.Tag = layer;
                // Checked stays under Layer_Click's control, so the early return there sees the
                // state from before the click.
                menuItem.CheckOnClick = false;
                if (this._track.Layer == layer) {
                    menuItem.Checked = true;
                }
                // Layer items are handled here, not through MenuItemClick, which only sees the
                // delete code.
                menuItem.Click += Layer_Click;
            }
            // Separator
            this.AddItem("-");
            this.AddItem(InterfaceTrackBag, ContextCodeDelete, true, true);
        }
        /// <summary>Called when a menu item is clicked</summary>
        /// <param name="contextName">Name of the context menu clicked</param>
        /// <param name="menuItem">Menu item clicked</param>
        protected override void MenuItemClick(string contextName, ToolStripItem menuItem) {
            switch (contextName) {
                case ContextCodeDelete:
                    // Delete of the track selected
                    Region region = this._module.DeleteTrack(this._track, this._zoomLevel);
                    // No region means nothing needs redrawing.
                    if (region != null) { this.Invalidate(region); }
                    break;
            }
        }
        private void Layer_Click(object sender, EventArgs e) {
            var menuItem = (ToolStripMenuItem)sender;
            // Picking the layer the track is already on does nothing.
            if (menuItem.Checked) return;
            var parent = (ToolStripMenuItem)menuItem.OwnerItem;
            // Clearing every sibling leaves exactly one layer checked. The cast holds because only
            // menu items are added under this parent.
            foreach (ToolStripMenuItem child in parent.DropDownItems) {
                child.Checked = false;
            }
            this._track.Layer = (Layer)menuItem.Tag;
            // The track's area is redrawn in its new layer's appearance, using the facade's
            // current zoom level.
            this.Invalidate(this._track.GetDrawRegion(General.ModuleFacade.ZoomLevel));
            menuItem.Checked = true;
        }
    }
}
