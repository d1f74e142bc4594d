using System.Drawing;
using System.Drawing.Drawing2D;
using TrackPLAN.BusinessComponents.Base;

namespace TrackPLAN.BusinessComponents.Geometry
{
  /// <summary>
  /// Composant métier de la géométrie d'un élément d'un catalogue de pièces de voie.
  /// </summary>
  internal class RectangleGeometryBusComp : GeometryBusComp
  {
    private float _length;
    private float _width;

    /// <summary>
    /// Longueur du rectangle.
    /// </summary>
    public float Length
    {
      get { return _length; }
      set { _length = value; }
    }

    /// <summary>
    /// Largeur du rectangle.
    /// </summary>
    public float Width
    {
      get { return _width; }
      set { _width = value; }
    }

    /// <summary>
    /// Constructeur.
    /// </summary>
    public RectangleGeometryBusComp ()
    {
      _length = 0;
      _width = 0;
    }

    /// <summary>
    /// Constructeur.
    /// </summary>
    /// <param name="length">Longueur du rectangle.</param>
    /// <param name="width">Largeur du rectangle.</param>
    public RectangleGeometryBusComp (float length, float width)
    {
      _length = length;
      _width = width;
    }
    
    /// <summary>
    /// Constructeur.
    /// </summary>
    /// <param name="offsetX">Décalage par rapport au point de départ.</param>
    /// <param name="offsetY">Décalage latéral par rapport au point de départ.</param>
    /// <param name="offsetAngle">Angle par rapport au point de départ.</param>
    /// <param name="isForeground">Vrai si la géométrie est tracée au premier plan.</param>
    /// <param name="borderColor">Couleur de la bordure.</param>
    /// <param name="fillColor">Couleur de remplissage.</param>
    /// <param name="elevation">Elévation (mm).</param>
    /// <param name="thickness">Epaisseur (mm).</param>
    /// <param name="length">Longueur.</param>
    /// <param name="width">Largeur.</param>
    public RectangleGeometryBusComp (float offsetX, float offsetY, float offsetAngle, bool isForeground, Color borderColor, Color fillColor, float elevation, float thickness, float length, float width)
      : base (offsetX, offsetY, offsetAngle, isForeground, borderColor, fillColor, elevation, thickness)
    {
      _length = length;
      _width = width;
    }
    
    /// <summary>
    /// Clonage du rectangle.
    /// </summary>
    /// <returns>Clone de référence différente mais de propriétés identiques.</returns>
    public override BaseItemBusComp Clone ()
    {
      return new RectangleGeometryBusComp (_offsetX, _offsetY, _offsetAngle, _isForeground, _borderColor, _fillColor, _elevation, _thickness, _length, _width);
    }

    /// <summary>
    /// Start point as cartesian one.
    /// </summary>
    /// <param name="origin">Reference point.</param>
    /// <returns>Start point for the rectangle.</returns>
    public override BasePoint StartPoint (BasePoint origin)
    {
      // Works on a clone so the caller's origin point is never moved or rotated.
      BasePoint result = origin.Clone ();
      float dx = 0f;
      float dy = 0f;
      // The offset is expressed in the origin's own frame, so it is rotated by the origin angle
      // before it is applied.
      RotateVector (_offsetX, _offsetY, result.RotAngleDegrees, out dx, out dy);
      result.Offset (dx, dy);
      // The start heading is the origin heading plus the geometry's own angle offset.
      result.RotAngle.MoreDegrees (_offsetAngle);
      return result;
    }

    /// <summary>
    /// End point as cartesian one.
    /// </summary>
    /// <param name="origin">Reference point.</param>
    /// <returns>End point for the rectangle.</returns>
    public override BasePoint EndPoint (BasePoint origin)
    {
      // Walks the outline: along the length, turn 90 degrees, across the width, turn 90 degrees
      // again, so the end point faces back along the length.
      BasePoint result = StartPoint (origin);
      result.Translate (result.RotAngleDegrees, _length);
      result.RotAngle.MoreDegrees (90);
      result.Translate (result.RotAngleDegrees, _width);
      result.RotAngle.MoreDegrees (90);
      return result;
    }

    /// <summary>
    /// Region used for grips.
    /// </summary>
    /// <param name="rgContext">Region context.</param>
    /// <returns>Graphical region.</returns>
    public override Region GetGripRegion (BaseRegionContext rgContext)
    {
      // Grips use the exact outline, without the margin added for drawing.
      using (GraphicsPath path = TiltedRectangle (StartPoint (rgContext.RefPoint), _length, _width, rgContext.ZoomLevel))
      {
        return new Region (path);
      }
    }

    /// <summary>
    /// Region used for drawing.
    /// </summary>
    /// <param name="rgContext">Region context.</param>
    /// <returns>Graphical region.</returns>
    public override Region GetDrawRegion (BaseRegionContext rgContext)
    {
      BasePoint startPoint = StartPoint (rgContext.RefPoint);
      // Margin of 5 screen pixels expressed in model units; at zoom 2 it is 2.5 units on each
      // side.
      float offset = 5f / rgContext.ZoomLevel;
      // Moves the start back by the margin along the heading, then sideways by the margin, so the
      // enlarged rectangle stays centred on the real one.
      startPoint.Translate (startPoint.RotAngleDegrees + 180f, offset);
      startPoint.Translate (startPoint.RotAngleDegrees + 270f, offset);
      // Each dimension grows by the margin on both sides; a 100 by 40 rectangle at zoom 2 becomes
      // 105 by 45.
      using (GraphicsPath path = TiltedRectangle (startPoint, _length + 2 * offset, _width + 2 * offset, rgContext.ZoomLevel))
      {
        return new Region (path);
      }
    }

    /// <summary>
    /// Tableau des points du rectangle.
    /// </summary>
    /// <param name="refPoint">Point de référence.</param>
    /// <returns>Tableau de points.</returns>
    public PointF[] GetPoints (BasePoint refPoint)
    {
      // Zoom 1 gives the corners in model units, unscaled.
      return GetPoints (refPoint, _length, _width, 1f);
    }

    /// <summary>
    /// Draws a geometry.
    /// </summary>
    /// <param name="dwgContext">Drawing context.</param>
    protected override void DrawGeometry (BaseDrawingContext dwgContext)
    {
      GraphicsPath path = TiltedRectangle (StartPoint (dwgContext.RefPoint), _length, _width, dwgContext.ZoomLevel);
      // Drawing.
      dwgContext.Gfx.FillPath (dwgContext.Brush, path);
      dwgContext.Gfx.DrawPath (dwgContext.Pen, path);
      path.Dispose ();
    }

    /// <summary>
    /// Tilted rectangle as a graphical path.
    /// </summary>
    /// <param name="startPoint">Start point of rectangle.</param>
    /// <param name="length">Horizontal dimension.</param>
    /// <param name="width">Vertical dimension.</param>
    /// <param name="zoomLevel">Zoom level.</param>
    /// <returns>Graphical path.</returns>
    private GraphicsPath TiltedRectangle (BasePoint startPoint, float length, float width, float zoomLevel)
    {
      GraphicsPath path = new GraphicsPath ();
      path.AddPolygon (GetPoints (startPoint, length, width, zoomLevel));
      return path;
    }

    /// <summary>
    /// Tableau des points d'un rectangle.
    /// </summary>
    /// <param name="refPoint">Point de référence.</param>
    /// <param name="length">Dimension horizontale.</param>
    /// <param name="width">Dimension verticale.</param>
    /// <param name="zoomLevel">Niveau de zoom.</param>
    /// <returns>Tableau de points.</returns>
    private PointF[] GetPoints (BasePoint refPoint, float length, float width, float zoomLevel)
    {
      PointF[] points = new PointF[4];
      
      // Cloned because the corners are found by moving a point step by step.
      BasePoint tempPoint = refPoint.Clone ();
      points[0] = tempPoint.ZoomPoint (zoomLevel);
      // Corners go in order start, along the length, across the width, back along the length,
      // giving a closed quadrilateral; the fourth side is closed by the polygon.
      tempPoint.Translate (refPoint.RotAngleDegrees, length);
      points[1] = tempPoint.ZoomPoint (zoomLevel);
      tempPoint.Translate (refPoint.RotAngleDegrees + 90, width);
      points[2] = tempPoint.ZoomPoint (zoomLevel);
      tempPoint.Translate (refPoint.RotAngleDegrees + 180, length);
      points[3] = tempPoint.ZoomPoint (zoomLevel);

      return points;
    }
  }
}
