using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;

using TrackPLAN.ApplicationFramework.EventArguments;

using TrackPLAN.BusinessComponents.Base;
using TrackPLAN.BusinessComponents.Track;
using TrackPLAN.BusinessComponents.Geometry;
using TrackPLAN.BusinessComponents.Layers;

namespace TrackPLAN.BusinessComponents.Property
{
	#region TrackPropBusComp Class
	/// <summary>
	///     Implementation of the property editor business component for track objects.
	/// </summary>
	internal class TrackPropBusComp : PropertyBusComp
	{
		#region Class Data

		private const string InterfacePropertyBag = "track";
		private const string PropertyCodeName = "name";
		private const string PropertyCodeRef = "ref";
		private const string PropertyCodeAngle = "angle";
		private const string PropertyCodeX = "x";
		private const string PropertyCodeY = "y";
		private const string PropertyCodeElevation = "elevation";
		private const string PropertyCodeThickness = "thickness";
		private const string PropertyCodeLayer = "layer";
		private const string PropertyCodeTunnel = "tunnel";

		private TrackBusComp _track;

		#endregion

		#region Public class interface

		/// <summary>
		///     Create all property items for all visible properties of a track object
		///     in the property editor.
		/// </summary>
		public ArrayList PropList
		{
			get
			{
				ArrayList items = new ArrayList();
				items.Add(CreatePropertyItem(InterfacePropertyBag,
											 PropertyCodeName,
											 true, true,						// readonly, visible
											 _track.Name.GetType(),			// data type
											 _track.Name,						// value
											 _track.Name,						// default value
											 0 ) );			// maximum allowed length of text for texts
				items.Add(CreatePropertyItem(InterfacePropertyBag,
											 PropertyCodeRef,
											 true, true,						// readonly, visible
											 _track.Ref.GetType(),				// data type
											 _track.Ref,						// value
											 _track.Ref,						// default value
											 0 ) );			// maximum allowed length of text for texts
				items.Add(CreatePropertyItem(InterfacePropertyBag,
											 PropertyCodeAngle,
											 false, true,						// readonly, visible
											 _track.Origin.RotAngle.Degrees.GetType(),// data type
											 _track.Origin.RotAngle.Degrees,	// value
											 _track.Origin.RotAngle.Degrees,	// default value
											 0 ) );			// maximum allowed length of text for texts
				items.Add(CreatePropertyItem(InterfacePropertyBag,
											 PropertyCodeX,
											 false, true,						// readonly, visible
											 _track.Origin.Point.X.GetType(),	// data type
											 _track.Origin.Point.X,				// value
											 _track.Origin.Point.X,				// default value
											 0 ) );			// maximum allowed length of text for texts
				items.Add(CreatePropertyItem(InterfacePropertyBag,
											 PropertyCodeY,
											 false, true,						// readonly, visible
											 _track.Origin.Point.Y.GetType(),	// data type
											 _track.Origin.Point.Y,				// value
											 _track.Origin.Point.Y,				// default value
											 0 ) );			// maximum allowed length of text for texts
				// Elevation and thickness are offered only when the track holds exactly one item
				// and that item is a geometry; PropertyValueChanged repeats the same test before
				// writing.
				if (_track.Items.Count == 1 &&
					_track.Items[0] is GeometryBusComp)
				{
					GeometryBusComp g = _track.Items[0] as GeometryBusComp;
					items.Add(CreatePropertyItem(InterfacePropertyBag,
												 PropertyCodeElevation,
												 false, true,					// readonly, visible
												 g.Elevation.GetType(),			// data type
												 g.Elevation,					// value
												 g.Elevation,					// default value
												 0) );		// maximum allowed length of text for texts
					items.Add(CreatePropertyItem(InterfacePropertyBag,
												 PropertyCodeThickness,
												 false, true,					// readonly, visible
												 g.Thickness.GetType(),			// data type
												 g.Thickness,					// value
												 g.Thickness,					// default value
												 0) );		// maximum allowed length of text for texts
				}
				items.Add(CreatePropertyItem(InterfacePropertyBag,
											 PropertyCodeLayer,
											 false, true,						// readonly, visible
											 _track.Layer.GetType(),			// data type
											 _track.Layer,						// value
											 _track.Layer,						// default value
											 0,									// maximum allowed length of text for texts
											 new LayersTypeEditor() ) );		// type editor for property
				items.Add(CreatePropertyItem(InterfacePropertyBag,
											 PropertyCodeTunnel,
											 false, true,						// readonly, visible
											 _track.IsTunnel.GetType(),			// data type
											 _track.IsTunnel,					// value
											 _track.IsTunnel,					// default value
											 0,									// maximum allowed length of text for texts
											 new BooleanTypeEditor(),			// type editor for property
											 new BooleanTypeConverter() ) );	// type converter for property
                return items;
			}
		}

        /// <summary>
        ///     Constructor for reference to the business component being represented.
        /// </summary>
        /// <param name="track">track to represent</param>
        public TrackPropBusComp(TrackBusComp track)
		{
			_track = track;
		}
		/// <summary>
		///     Forward the request to notify the change to a track property.
		/// </summary>
		public void DoPropertyValueChanged(PropertyItem property, AspectChangedEventArgs args)
		{
			PropertyValueChanged(property, args);
		}

		#endregion

		#region Base interface overrides

		/// <summary>
		/// The list is rebuilt on every call, so values always mirror the track's current state and
		/// each call registers new handlers on new items.
		/// </summary>
		protected override PropertyDescriptorCollection GetPropertiesCollection(Attribute[] attributes)
		{
			return new PropertyDescriptorCollection(
												(PropertyDescriptor[])PropList.ToArray(typeof(PropertyDescriptor)));
		}

		/// <summary>
		///     Property change handler for the track.
		/// </summary>
		/// <param name="property">The property object notifying the change.</param>
		/// <param name="args">args that triggered the change notification.</param>
		protected override void PropertyValueChanged(PropertyItem property, AspectChangedEventArgs args)
		{
			// The origin is fetched, one part changed, and the whole origin applied again through
			// ChangeOrigin, which keeps the other coordinates as they were.
			BasePoint curOrigin = _track.Origin;
			switch (property.Name)
			{
				case PropertyCodeName:
					_track.Name = (string)property.Value;
					break;
				case PropertyCodeRef:
					_track.Ref = (string)property.Value;
					break;
				case PropertyCodeAngle:
					// The region is captured before the change and again after, so both the old
					// and new areas are repainted.
					args.DrawRegionBefore = _track.GetDrawRegion(args.ZoomLevel);
					curOrigin.RotAngle.Degrees = (float) property.Value;
					_track.ChangeOrigin(curOrigin);
					args.DrawRegionAfter = _track.GetDrawRegion(args.ZoomLevel);
					args.RedrawNeeded = true;
					break;
				case PropertyCodeX:
					args.DrawRegionBefore = _track.GetDrawRegion(args.ZoomLevel);
					curOrigin.Point = new PointF((float)property.Value, curOrigin.Point.Y);
					_track.ChangeOrigin(curOrigin);
					args.DrawRegionAfter = _track.GetDrawRegion(args.ZoomLevel);
					args.RedrawNeeded = true;
					break;
				case PropertyCodeY:
					args.DrawRegionBefore = _track.GetDrawRegion(args.ZoomLevel);
					curOrigin.Point = new PointF(curOrigin.Point.X, (float)property.Value);
					_track.ChangeOrigin(curOrigin);
					args.DrawRegionAfter = _track.GetDrawRegion(args.ZoomLevel);
					args.RedrawNeeded = true;
					break;
				case PropertyCodeElevation:
					if (_track.Items.Count == 1 &&
						_track.Items[0] is GeometryBusComp)
					{
						GeometryBusComp g = _track.Items[0] as GeometryBusComp;
						g.Elevation = (float)property.Value;
					}
					break;
				case PropertyCodeThickness:
					if (_track.Items.Count == 1 &&
						_track.Items[0] is GeometryBusComp)
					{
						GeometryBusComp g = _track.Items[0] as GeometryBusComp;
						g.Thickness = (float)property.Value;
					}
					break;
				case PropertyCodeLayer:
					// A layer or tunnel change leaves the footprint where it is, so only the
					// region after the change is reported.
					_track.Layer = (Layer)property.Value;
					{
						args.DrawRegionAfter = _track.GetDrawRegion(args.ZoomLevel);
						args.RedrawNeeded = true;
					}
					break;
				case PropertyCodeTunnel:
					_track.IsTunnel = (bool)property.Value;
					args.DrawRegionAfter = _track.GetDrawRegion(args.ZoomLevel);
					args.RedrawNeeded = true;
					break;
			}
		}

		#endregion
	}
	#endregion
}
