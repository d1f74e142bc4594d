using System.Collections.Generic;
using System.Drawing;
using System.Windows.Media.Media3D;
using TrackPLAN.BusinessComponents.Base;
using TrackPLAN.BusinessComponents.Geometry;
using TrackPLAN.BusinessComponents.Track;
using Brush = System.Windows.Media.Brush;

namespace TrackPLAN.BusinessComponents.Geometry3D
{
  /// <summary>
  /// A rectangle geometry shown as a prism at the geometry's elevation and thickness.
  /// </summary>
  internal class RectangleGeometry3DBusComp : Geometry3DBusComp
  {
    private PointF[] _corners;
    private float _elevation;
    private float _thickness;

    public RectangleGeometry3DBusComp (RectangleGeometryBusComp geometry, TrackBusComp track, Size moduleSize) : base (moduleSize)
    {
      // Corners in plan units: start, along the length, across the width, back along the length.
      _corners = geometry.GetPoints (geometry.StartPoint (track.Origin));
      _elevation = geometry.Elevation;
      _thickness = geometry.Thickness;
    }

    public override IList<GeometryModel3D> GetModels (Brush brush)
    {
      // Passed as the straight prisms pass theirs, so GetMesh meets the corners in turn: 0, 1, 2, 3.
      GeometryModel3D model = GetRectangularPrismModel (new BasePoint (_corners[3]), new BasePoint (_corners[0]), _elevation,
                                                        new BasePoint (_corners[2]), new BasePoint (_corners[1]), _elevation, _thickness, brush);
      return new List<GeometryModel3D> { model };
    }
  }
}
