/*
 * Draws a circle item placed by its offset from an origin. StartPoint turns that offset by the
 * origin's angle to find the centre. The grip region, the padded redraw region and the drawing all
 * build their path from that centre through the private Circle helper.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using TrackPLAN.BusinessComponents.Base;

namespace TrackPLAN.BusinessComponents.Geometry
{
  internal class CircleGeometryBusComp : GeometryBusComp
  {
    private float _radius;

    public float Radius
    {
      get { return _radius; }
      set { _radius = value; }
    }

    /// <summary>
    /// A new circle has radius zero until Radius is set.
    /// </summary>
    public CircleGeometryBusComp ()
    {
      _radius = 0;
    }

    public CircleGeometryBusComp (float offsetX, float offsetY, float offsetAngle, bool isForeground, Color borderColor, Color fillColor, float elevation, float thickness, float radius)
      : base (offsetX, offsetY, offsetAngle, isForeground, borderColor, fillColor, elevation, thickness)
    {
      _radius = radius;
    }

    /// <summary>
    /// Builds a separate component from the inherited placement, colour and height fields plus the
    /// radius.
    /// </summary>
    public override BaseItemBusComp Clone ()
    {
      return new CircleGeometryBusComp (_offsetX, _offsetY, _offsetAngle, _isForeground, _borderColor, _fillColor, _elevation, _thickness, _radius);
    }

    /// <summary>
    /// The centre of the circle: the offset turned by the origin angle, as for a rectangle.
    /// </summary>
    public override BasePoint StartPoint (BasePoint origin)
    {
      BasePoint result = origin.Clone ();
      float dx = 0f;
      float dy = 0f;
      RotateVector (_offsetX, _offsetY, result.RotAngleDegrees, out dx, out dy);
      result.Offset (dx, dy);
      result.RotAngle.MoreDegrees (_offsetAngle);
      return result;
    }

    /// <summary>
    /// A circle has no far end; its end is its centre too.
    /// </summary>
    public override BasePoint EndPoint (BasePoint origin)
    {
      return StartPoint (origin);
    }

    /// <summary>
    /// The caller owns the returned region; the path can be disposed at once, because the region is
    /// built from it when it is created.
    /// </summary>
    public override Region GetGripRegion (BaseRegionContext rgContext)
    {
      using (GraphicsPath path = Circle (StartPoint (rgContext.RefPoint), _radius, rgContext.ZoomLevel))
      {
        return new Region (path);
      }
    }

    /// <summary>
    /// Dividing the margin by the zoom keeps it the same on screen: at zoom 2 the radius grows by
    /// 2.5 units, at zoom 0.5 by 10.
    /// </summary>
    public override Region GetDrawRegion (BaseRegionContext rgContext)
    {
      // Same 5 pixel margin as a rectangle.
      using (GraphicsPath path = Circle (StartPoint (rgContext.RefPoint), _radius + 5f / rgContext.ZoomLevel, rgContext.ZoomLevel))
      {
        return new Region (path);
      }
    }

    protected override void DrawGeometry (BaseDrawingContext dwgContext)
    {
      GraphicsPath path = Circle (StartPoint (dwgContext.RefPoint), _radius, dwgContext.ZoomLevel);
      // The fill is done before the outline, so the border is drawn on top of it.
      dwgContext.Gfx.FillPath (dwgContext.Brush, path);
      dwgContext.Gfx.DrawPath (dwgContext.Pen, path);
      path.Dispose ();
    }

    /// <summary>
    /// AddEllipse fits the circle inside the rectangle that the centre's Rect builds from the
    /// radius and zoom.
    /// </summary>
    private GraphicsPath Circle (BasePoint center, float radius, float zoomLevel)
    {
      GraphicsPath path = new GraphicsPath ();
      path.AddEllipse (center.Rect (radius, zoomLevel));
      return path;
    }
  }
}
