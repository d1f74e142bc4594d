/*
 * Bundles a GDI+ Graphics surface, a zoom factor, an optional reference point and the current pen
 * and brush, so drawing code can pass one object around instead of several arguments. Constructors
 * without a pen leave it null, and DashLength, DrawArc and DrawLine use it directly, so Pen must
 * be set before any of them is called. Zoom and DashLength scale real measures by the zoom level,
 * which keeps dash lengths proportional to the drawn geometry.
 */
using System.Drawing;
using System.Drawing.Drawing2D;


namespace TrackPLAN.BusinessComponents.Base
{
	internal class BaseDrawingContext
	{
		protected Graphics _gfx;
		protected float _zoomLevel;
		protected BasePoint _refPoint;
		protected Pen _pen;
		protected Brush _brush;

		#region Propriétés

		public Graphics Gfx
		{
			get { return _gfx; }
		}
		
		public float ZoomLevel
		{
			get { return _zoomLevel; }
		}
		
		public BasePoint RefPoint
		{
			set { _refPoint = value.Clone(); }
			get { return _refPoint; }
		}
		
		public Pen Pen
		{
			get { return _pen; }
			set { _pen = value; }
		}
		
		public Brush Brush
		{
			get { return _brush; }
			set { _brush = value; }
		}
		
		public float DashLength
		{
			set
			{
				// A positive length gives a dash and a gap of equal size, each scaled by the zoom:
				// a length of 5 at zoom 2 yields the pattern {10, 10}. Zero or a negative value
				// switches back to a solid line.
				if (value > 0)
				{
					float[] dashValues = {value * _zoomLevel,
										 value * _zoomLevel};
					
					_pen.DashStyle = DashStyle.Custom;
					_pen.DashPattern = dashValues;
				}
				else
				{
					_pen.DashStyle = DashStyle.Solid;
				}
			}
		}

		#endregion

		#region Ctors

		public BaseDrawingContext(Graphics gfx, float zoomLevel)
		{
			_gfx = gfx;
			_zoomLevel = zoomLevel;
			_refPoint = null;
			_pen = null;
			_brush = null;
		}
		
		public BaseDrawingContext(Graphics gfx, float zoomLevel, BasePoint refPoint)
		{
			_gfx = gfx;
			_zoomLevel = zoomLevel;
			_refPoint = refPoint;
			_pen = null;
			_brush = null;
		}
		
		public BaseDrawingContext(Graphics gfx, float zoomLevel, BasePoint refPoint, Pen pen)
		{
			_gfx = gfx;
			_zoomLevel = zoomLevel;
			_refPoint = refPoint;
			_pen = pen;
			_brush = null;
		}
				
		public BaseDrawingContext(Graphics gfx, float zoomLevel, Pen pen, Brush brush)
		{
			_gfx = gfx;
			_zoomLevel = zoomLevel;
			_refPoint = null;
			_pen = pen;
			_brush = brush;
		}
		
		public BaseDrawingContext(Graphics gfx, float zoomLevel, BasePoint refPoint, Pen pen, Brush brush)
		{
			_gfx = gfx;
			_zoomLevel = zoomLevel;
			_refPoint = refPoint;
			_pen = pen;
			_brush = brush;
		}
	
		#endregion		
		
		#region Méthodes

		/// <summary>
		/// Transforme la mesure réelle en mesure zoomée
		/// </summary>
		public float Zoom(float value)
		{
			// Scales a real measure to screen units by multiplying, so 25 at zoom level 0.5 gives
			// 12.5.
			return value * _zoomLevel;
		}
		
		/// <summary>
		/// Transforme la mesure réelle en mesure zoomée
		/// </summary>
		public float Zoom(int value)
		{
			// The int is promoted to float before the multiply, so 3 at zoom 1.5 gives 4.5 and is
			// not truncated.
			return value * _zoomLevel;
		}

		/// <summary>
		/// Wrapping de Graphic::DrawArc
		/// </summary>
		public void DrawArc(RectangleF rect, float startAngle, float sweepAngle)
		{
			// Uses the current _pen, so Pen must be set first. The rectangle is drawn as given, so
			// callers apply Zoom themselves.
			_gfx.DrawArc(_pen, rect, startAngle, sweepAngle);
		}

		/// <summary>
		/// Wrapping de Graphic::DrawLine
		/// </summary>
		public void DrawLine(PointF pt1, PointF pt2)
		{
			_gfx.DrawLine(_pen, pt1, pt2);
		}
		
		#endregion
	}
}
