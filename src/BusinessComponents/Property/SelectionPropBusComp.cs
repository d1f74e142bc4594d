/*
 * Exposes a selection to a property grid as three entries: its count, its layer and its tunnel
 * flag. Edits are written back to the selection. When the layer or tunnel value changes, the event
 * arguments receive the selection's new draw region at the event's zoom level and a redraw flag;
 * any other property name, count included, is ignored.
 */
using System;
using System.ComponentModel;
using System.Collections;

using TrackPLAN.ApplicationFramework.EventArguments;
using TrackPLAN.BusinessComponents.Layers;
using TrackPLAN.BusinessComponents.Layout;


namespace TrackPLAN.BusinessComponents.Property
{
	internal class SelectionPropBusComp : PropertyBusComp
	{
		private const string InterfacePropertyBag = "selection";
		private const string PropertyCodeCount = "count";
		private const string PropertyCodeLayer = "layer";
		private const string PropertyCodeTunnel = "tunnel";

		private Selection _selection;

		
		#region Ctor

		public SelectionPropBusComp(Selection selection)
		{
			_selection = selection;
		}

		#endregion
		
		#region Overridable

		protected override PropertyDescriptorCollection GetPropertiesCollection(Attribute[] attributes)
		{
			ArrayList propertyItems =
				new ArrayList {
					CreatePropertyItem(InterfacePropertyBag, PropertyCodeCount, true, true, _selection.Count.GetType(), _selection.Count, _selection.Count, 0),
					CreatePropertyItem(InterfacePropertyBag, PropertyCodeLayer, false, true, _selection.Layer.GetType(), _selection.Layer, _selection.Layer, 0, new LayersTypeEditor()),
					CreatePropertyItem(InterfacePropertyBag, PropertyCodeTunnel, false, true, _selection.IsTunnel.GetType(), _selection.IsTunnel, _selection.IsTunnel, 0, new BooleanTypeEditor(), new BooleanTypeConverter())
			};
							
			// ArrayList holds objects, so ToArray with an element type followed by the cast is
			// what turns the entries into the descriptor array the collection needs.
			return new PropertyDescriptorCollection((PropertyDescriptor[])propertyItems.ToArray(typeof (PropertyDescriptor)));
		}

		protected override void PropertyValueChanged(PropertyItem property, AspectChangedEventArgs args)
		{
			switch (property.Name)
			{
				case PropertyCodeLayer:
					_selection.Layer = (Layer)property.Value;
					// The region is computed after the assignment, so it covers the selection as
					// it now draws.
					args.DrawRegionAfter = _selection.GetDrawRegion(args.ZoomLevel);
					args.RedrawNeeded = true;
					break;

				case PropertyCodeTunnel:
					_selection.IsTunnel = (bool)property.Value;
					args.DrawRegionAfter = _selection.GetDrawRegion(args.ZoomLevel);
					args.RedrawNeeded = true;
					break;
			}
		}
		
		#endregion
	}
}
