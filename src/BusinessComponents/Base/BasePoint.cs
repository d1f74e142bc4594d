/*
 * Holds a drawing position together with a rotation heading and a tilt, each kept as a BaseAngle,
 * plus the geometry done on them. Coordinates are stored unzoomed: ZoomPoint and Rect multiply by
 * the zoom level only when producing screen values, and Draw takes the zoom, brush, pen and
 * graphics from a BaseDrawingContext. Rotate changes both position and heading, while Offset and
 * Translate move only the position.
 */
using System;
using System.Drawing;

namespace TrackPLAN.BusinessComponents.Base
{
    internal class BasePoint
    {
        #region Private field members

        private PointF _point;
        private BaseAngle _rotAngle;
        /// <summary>
        /// In this class the tilt is only stored, cloned, compared and formatted; no geometry here
        /// reads it.
        /// </summary>
        private BaseAngle _tiltAngle;

        #endregion

        #region Public properties

        public PointF Point
        {
            get
            {
                return _point;
            }
            set
            {
                _point = value;
            }
        }

        public float RotAngleDegrees
        {
            get
            {
                return _rotAngle.Degrees;
            }
            set
            {
                _rotAngle.Degrees = value;
            }
        }

        public float RotAngleRadians
        {
            get
            {
                return _rotAngle.Radians;
            }
            set
            {
                _rotAngle.Radians = value;
            }
        }

        public BaseAngle RotAngle
        {
            get
            {
                return _rotAngle;
            }
            set
            {
                _rotAngle = value;
            }
        }

        public float TiltAngleDegrees
        {
            get
            {
                return _tiltAngle.Degrees;
            }
            set
            {
                _tiltAngle.Degrees = value;
            }
        }

        public float TiltAngleRadians
        {
            get
            {
                return _tiltAngle.Radians;
            }
            set
            {
                _tiltAngle.Radians = value;
            }
        }

        public BaseAngle TiltAngle
        {
            get
            {
                return _tiltAngle;
            }
            set
            {
                _tiltAngle = value;
            }
        }

        #endregion

        #region Construction / destruction

        public BasePoint()
        {
            _point = new PointF();
            _rotAngle = new BaseAngle();
            _tiltAngle = new BaseAngle();
        }

        public BasePoint(float x, float y)
        {
            _point = new PointF(x, y);
            _rotAngle = new BaseAngle();
            _tiltAngle = new BaseAngle();
        }

        public BasePoint(PointF point)
        {
            _point = new PointF(point.X, point.Y);
            _rotAngle = new BaseAngle();
            _tiltAngle = new BaseAngle();
        }

        public BasePoint(float x, float y, float rotAngleDegrees, float tiltAngleDegrees)
        {
            _point = new PointF(x, y);
            _rotAngle = new BaseAngle(rotAngleDegrees);
            _tiltAngle = new BaseAngle(tiltAngleDegrees);
        }

        public BasePoint(PointF point, float rotAngleDegrees, float tiltAngleDegrees)
        {
            _point = new PointF(point.X, point.Y);
            _rotAngle = new BaseAngle(rotAngleDegrees);
            _tiltAngle = new BaseAngle(tiltAngleDegrees);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// The copy is built from the degree values, so the clone gets new BaseAngle objects rather
        /// than the ones this point holds.
        /// </summary>
        public BasePoint Clone()
        {
            return new BasePoint(_point, _rotAngle.Degrees, _tiltAngle.Degrees);
        }

        public PointF ZoomPoint(float zoomLevel)
        {
            // For example (10, 5) at zoom 2 gives (20, 10); the stored point is left unchanged.
            return new PointF((_point.X * zoomLevel), (_point.Y * zoomLevel));
        }

        public void Offset(float dx, float dy)
        {
            _point = new PointF(_point.X + dx, _point.Y + dy);
        }

        public void Translate(float angleDegrees, float length)
        {
            // The heading is negated before Cos and Sin are taken, matching the screen convention
            // Rotate uses where Y grows downward; the move goes through Offset, so the heading
            // itself is untouched.
            BaseAngle ang = new BaseAngle(-angleDegrees);
            float dx = ang.Cos * length;
            float dy = ang.Sin * length;
            this.Offset(dx, dy);
        }

        public void Rotate(BasePoint origin, float angleDegrees)
        {
            float xCartesian = this._point.X - origin.Point.X;
            float yCartesian = this._point.Y - origin.Point.Y;

            BaseAngle angle = new BaseAngle(angleDegrees);

            // Y grows downward on screen, so turning counterclockwise like the heading takes
            // these signs.
            float xCartesianRotated = xCartesian * angle.Cos + yCartesian * angle.Sin;
            // For example, rotating (1, 0) about (0, 0) by 90 degrees, with cos 0 and sin 1, gives
            // (0, -1), which is above the origin on screen.
            float yCartesianRotated = -xCartesian * angle.Sin + yCartesian * angle.Cos;

            _point = new PointF(origin.Point.X + xCartesianRotated, origin.Point.Y + yCartesianRotated);
            // The heading turns by the same amount as the position, so the point keeps facing the
            // same way relative to the origin.
            RotAngle.MoreDegrees(angleDegrees);
        }

        public RectangleF Rect(float radius, float zoomLevel)
        {
            // For example point (10, 10), radius 2 and zoom 3 give X and Y of 24 and width and
            // height of 12.
            return new RectangleF((_point.X - radius) * zoomLevel, (_point.Y - radius) * zoomLevel, radius * 2.0F * zoomLevel, radius * 2.0F * zoomLevel);
        }

        public void Draw(BaseDrawingContext dwgContext, float radius)
        {
            PointF ptZoom = this.ZoomPoint(dwgContext.ZoomLevel);
            RectangleF rect = this.Rect(radius, dwgContext.ZoomLevel);

            // Brush and pen are each optional; the fill comes first so the outline, when present,
            // lands on top of it.
            if (dwgContext.Brush != null)
            {                
                // GDI+ measures angles clockwise from the X axis, so the heading is negated;
                // starting 90 degrees before it and sweeping 180 draws the half that faces the
                // heading. With heading 0 the arc runs from straight up through the right side to
                // straight down.
                dwgContext.Gfx.FillPie(dwgContext.Brush, rect.X, rect.Y, rect.Width, rect.Height, -this.RotAngleDegrees - 90.0F, 180.0F);
            }
            if (dwgContext.Pen != null)
            {
                dwgContext.Gfx.DrawArc(dwgContext.Pen, rect, -this.RotAngleDegrees - 90.0F, 180.0F);                
            }
        }

        public bool IsNear(BasePoint point, float tolerance)
        {
            // Each axis is tested on its own, so this is a square window rather than a distance:
            // with tolerance 1, (0, 0) and (0.5, 0.9) count as near although they are about 1.03
            // apart. Angles are ignored.
            return (this.IsSameValue(this.Point.X, point.Point.X, tolerance) & this.IsSameValue(this.Point.Y, point.Point.Y, tolerance));
        }
                
        public override string ToString()
        {
            return string.Format("BasePoint({0},{1},{2},{3})", _point.X, _point.Y, _rotAngle.Degrees, _tiltAngle.Degrees);
        }

        #endregion

        #region Public method overrides

        public override bool Equals(object obj)
        {
            if (obj is BasePoint)
            {
                BasePoint pt = (BasePoint)obj;
                // Unlike IsNear this needs exact float equality of position and of both angles in
                // degrees; null or any other type is unequal.
                return (this._point.Equals(pt.Point) && _rotAngle.Degrees.Equals(pt.RotAngleDegrees) && _tiltAngle.Degrees.Equals(pt.TiltAngleDegrees));
            }
            else
            {
                return false;
            }
        }

        public override int GetHashCode()
        {
            return (_point.GetHashCode() + (int)_rotAngle.Degrees + (int)_tiltAngle.Degrees);
        }

        #endregion

        #region Private methods

        private float Radians(float angle)
        {
            return (float)(angle * Math.PI / 180);
        }

        private bool IsSameValue(float value1, float value2, float tolerance)
        {
            float diff = value2 - value1;
            // Zero means exact equality; otherwise the difference must lie strictly inside the
            // range, so a difference equal to the tolerance fails and a negative tolerance makes
            // every comparison fail.
            if (tolerance == 0.0F)
            {
                return (diff == 0.0F);
            }
            else
            {
                return (diff > -tolerance & diff < tolerance);
            }
        }

        #endregion
    }
}
