/*
 * Builds the property list shown for a track port: the owning track's items come first, followed
 * by the port's angle, X, Y and elevation. Each edit goes to the track's handler first; an
 * elevation edit is then applied to the port. An elevation change also sets a repaint region
 * covering the owning track and any connected track.
 */
using System;
using System.Collections;
using System.ComponentModel;
using TrackPLAN.ApplicationFramework.EventArguments;
using TrackPLAN.BusinessComponents.Track;

namespace TrackPLAN.BusinessComponents.Property
{
    class PortPropBusComp : PropertyBusComp
    {
        private const string InterfacePropertyBag = "port";

        private const string PropertyCodeAngle = "portangle";
        private const string PropertyCodeX = "portx";
        private const string PropertyCodeY = "porty";
        private const string PropertyCodeElevation = "portelevation";

        PortBusComp _port;
        TrackPropBusComp _trackProps;

        public PortPropBusComp(PortBusComp port)
        {
            _port = port;
            // A TrackPropBusComp for the port's owner supplies the items that lead the list and
            // receives every change first.
            _trackProps = new TrackPropBusComp(_port.OwnerTrack);
        }

        protected override PropertyDescriptorCollection GetPropertiesCollection(Attribute[] attributes)
        {
            ArrayList propList = _trackProps.PropList;

            // Each item takes its type from the current value and receives that value twice.
            // Elevation is the only item created with false as the third argument, and the only
            // one written back to the port.
            propList.Add(CreatePropertyItem(InterfacePropertyBag, PropertyCodeAngle, true, true, _port.Location.RotAngle.Degrees.GetType(), _port.Location.RotAngle.Degrees, _port.Location.RotAngle.Degrees, 0));
            propList.Add(CreatePropertyItem(InterfacePropertyBag, PropertyCodeX, true, true, _port.Location.Point.X.GetType(), _port.Location.Point.X, _port.Location.Point.X, 0));
            propList.Add(CreatePropertyItem(InterfacePropertyBag, PropertyCodeY, true, true, _port.Location.Point.Y.GetType(), _port.Location.Point.Y, _port.Location.Point.Y, 0));
            propList.Add(CreatePropertyItem(InterfacePropertyBag, PropertyCodeElevation, false, true, _port.Elevation.GetType(), _port.Elevation, _port.Elevation, 0));

            // ToArray(typeof(PropertyDescriptor)) throws InvalidCastException if any entry,
            // including a track entry, is not a PropertyDescriptor.
            return new PropertyDescriptorCollection((PropertyDescriptor[])propList.ToArray(typeof(PropertyDescriptor)));
        }

        protected override void PropertyValueChanged(PropertyItem property, AspectChangedEventArgs args)
        {
            _trackProps.DoPropertyValueChanged(property, args);
            switch (property.Name)
            {
                case PropertyCodeElevation:
                    {
                        // This is an unboxing cast, so Value must hold a float, not some other
                        // numeric type.
                        _port.Elevation = (float)property.Value;
                        args.DrawRegionAfter = _port.OwnerTrack.GetDrawRegion(args.ZoomLevel);
                        if (_port.IsConnected)
                        {
                            // A connected neighbour's draw region is added to the repaint area as
                            // well.
                            args.DrawRegionAfter.Union(_port.ConnectedTrack.GetDrawRegion(args.ZoomLevel));
                        }
                        args.RedrawNeeded = true;
                        break;
                    }
            }
        }
    }
}
