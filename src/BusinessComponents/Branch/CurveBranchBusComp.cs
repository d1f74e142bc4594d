/*
 * Models one circular-arc branch of a track piece from a radius, a sweep angle and a turn-side
 * flag, on top of the offset and exit data held by the base branch. StartPoint applies the branch
 * offset and offset angle to a reference point. EndPoint, both region builders and the three
 * drawing overrides all begin from that start point. Every arc is part of the circle around a
 * center one radius to the side of the start direction, on the side the inverted flag chooses.
 * Grip and draw regions are closed bands of a chosen width between an inner and an outer arc.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using TrackPLAN.ApplicationFramework.AutoProperties;
using TrackPLAN.BusinessComponents.Base;
using TrackPLAN.BusinessComponents.Catalog;
using TrackPLAN.BusinessComponents.Helpers;

namespace TrackPLAN.BusinessComponents.Branch
{
    class CurveBranchBusComp : BranchBusComp
    {
        /// <summary>
        /// Internal data for the radius
        /// </summary>
        float _radius;
        /// <summary>
        /// Radius of the arc's centerline. Distance, EndPoint and every arc rectangle scale with
        /// it, and the two rail lines are drawn at this radius minus and plus half the rail
        /// spacing.
        /// </summary>
        [AutoPropertyItem(BrowsableText = "Radius", CategoryText = "curve")]
        public float Radius
        {
            get { return _radius; }
            set { _radius = value; }
        }

        /// <summary>
        /// Internal data for the angle
        /// </summary>
        BaseAngle _angle;
        /// <summary>
        /// Exposed in degrees, but the field is a BaseAngle, so Distance can read radians and
        /// EndPoint can take the tangent of half the angle from the same value.
        /// </summary>
        [AutoPropertyItem(BrowsableText = "Angle", CategoryText = "curve")]
        public float Angle
        {
            get { return _angle.Degrees; }
            set { _angle.Degrees = value; }
        }

        /// <summary>
        /// Internal data for the inverted flag
        /// </summary>
        private bool _isInverted;
        /// <summary>
        /// When true the arc turns to the other side: the center goes to the start direction minus
        /// 90 degrees instead of plus 90, EndPoint subtracts the sweep instead of adding it, and
        /// every drawn sweep changes sign.
        /// </summary>
        [AutoPropertyItem(BrowsableText = "IsInverted", CategoryText = "curve")]
        public bool IsInverted
        {
            get { return _isInverted; }
            set { _isInverted = value; }
        }

        #region ctors

        /// <summary>
        /// Builds a zero-radius, zero-angle curve, so Distance is 0 until Radius and Angle are set.
        /// </summary>
        public CurveBranchBusComp()
            : base()
        {
            _radius = 0;
            _angle = new BaseAngle(0);
            _isInverted = false;
        }

        public CurveBranchBusComp(float radius, float angleDegrees, bool isInverted)
            : base()
        {
            _radius = radius;
            _angle = new BaseAngle(angleDegrees);
            _isInverted = isInverted;
        }

        /// <summary>
        /// Full constructor, also used by Clone; the first five arguments go to the base branch
        /// unchanged.
        /// </summary>
        public CurveBranchBusComp(float offsetX, float offsetY, float offsetAngle, bool noExit, bool isTunnel, float radius, float angleDegrees, bool isInverted)
            : base(offsetX, offsetY, offsetAngle, noExit, isTunnel)
        {
            _radius = radius;
            _angle = new BaseAngle(angleDegrees);
            _isInverted = isInverted;
        }

        #endregion

        #region base class overrides

        public override float Distance
        {
            // Arc length of the centerline: radius times sweep in radians. For example, radius 360
            // and 30 degrees give 360 × 0.5236 ≈ 188.5.
            get { return _radius * _angle.Radians; }
        }

        public override BaseItemBusComp Clone()
        {
            // Every field passes through the full constructor, so a field added to this class or
            // to the base branch must be added here too, or clones lose it.
            return new CurveBranchBusComp(_offsetX, _offsetY, _offsetAngle, _noExit, _isTunnel, _radius, _angle.Degrees, _isInverted);
        }

        public override BasePoint StartPoint(BasePoint origin)
        {
            // Works on a clone of origin. The branch offset is rotated by the origin's rotation
            // before it is applied, so it stays fixed relative to the piece however the piece is
            // turned; the offset angle is then added to the rotation.
            BasePoint point = origin.Clone();
            float newOffsetX = 0;
            float newOffsetY = 0;
            RotateVector(_offsetX, _offsetY, point.RotAngleDegrees, out newOffsetX, out newOffsetY);
            point.Offset(newOffsetX, newOffsetY);
            point.RotAngle.MoreDegrees(_offsetAngle);
            return point;
        }

        public override BasePoint EndPoint(BasePoint origin)
        {
            // refAngle is the start direction in plan coordinates; rotAngle is the direction after
            // the curve, turned by the sweep to one side or the other.
            BaseAngle refAngle = new BaseAngle(origin.RotAngleDegrees + _offsetAngle);
            BaseAngle rotAngle = new BaseAngle(refAngle.Degrees + _angle.Degrees);
            BaseAngle tanAngle = _angle.Clone();

            if (_isInverted)
            {
                rotAngle.Degrees = refAngle.Degrees - _angle.Degrees;
            }

            tanAngle.Degrees = tanAngle.Degrees / 2;
            // The tangents at both ends of a circular arc meet R·tan(θ/2) from each end, so the
            // end is reached by stepping that far along the start direction and then the same
            // distance along the end direction. With radius 100 and 90 degrees, tan 45° = 1: the
            // point moves 100 along the start direction, then 100 along the direction turned 90
            // degrees.
            float tanPos = tanAngle.Tan * Radius;
            BasePoint point = StartPoint(origin);
            point.Translate(refAngle.Degrees, tanPos);
            point.Translate(rotAngle.Degrees, tanPos);
            // The returned rotation points opposite to the direction of travel at the end, back
            // along the arc.
            point.RotAngle.Degrees = rotAngle.Degrees - 180;
            return point;
        }

        public override Region GetGripRegion(BaseRegionContext rgContext)
        {
            TracingHelper.TraceClassMethod("Branch", ToString(rgContext.RefPoint));
            // The grip region is exactly the track width, with no angular margin.
            using (GraphicsPath path = TiltedArc(StartPoint(rgContext.RefPoint), _angle.Degrees, _radius, _isInverted, rgContext.Catalog.TrackWidth, rgContext.ZoomLevel, 0))
            {
                return new Region(path);
            }
        }

        public override Region GetDrawRegion(BaseRegionContext rgContext)
        {
            TracingHelper.TraceClassMethod("Branch", ToString(rgContext.RefPoint));
            // The draw region is wider and longer than the grip region. Adding 10 / ZoomLevel to
            // the width adds 5 / ZoomLevel per side (2.5 at zoom 2), and a margin of 1 degree
            // extends the arc at both ends.
            using (GraphicsPath path = TiltedArc(StartPoint(rgContext.RefPoint), _angle.Degrees, _radius, _isInverted, rgContext.Catalog.TrackWidth + 10f / rgContext.ZoomLevel, rgContext.ZoomLevel, 1))
            {
                return new Region(path);
            }
        }

        protected override void DrawLeftTrackLine(CatalogDrawingContext dwgContext)
        {
            // startAngle is the direction from the arc center back to the start point.
            // EllipseCenterPoint puts the center at rotation + 90 (or − 90 when inverted), so the
            // start lies at rotation − 90 (or + 90) as seen from it.
            float offset = -90;
            float sweepAngle = -_angle.Degrees;
            if (_isInverted)
            {
                offset = 90;
                sweepAngle = -sweepAngle;
            }
            // Adjust angles orientation
            float startAngle = dwgContext.RefPoint.RotAngleDegrees + _offsetAngle + offset;

            // This line is drawn at the radius minus tx, on the center side; the right line is
            // drawn at the radius plus tx.
            float tx = (dwgContext.Catalog.LineSpace + dwgContext.Catalog.LineWidth) / 2;
            BasePoint pt = EllipseCenterPoint(StartPoint(dwgContext.RefPoint), dwgContext.RefPoint.RotAngleDegrees + _offsetAngle, _radius, _isInverted);
            RectangleF drawRect = pt.Rect(_radius - tx, dwgContext.ZoomLevel);
            // Angles go negated into DrawArc, so it measures them in the opposite rotational sense
            // to the model's angles.
            dwgContext.DrawArc(drawRect, -startAngle, sweepAngle);
        }

        protected override void DrawRightTrackLine(CatalogDrawingContext dwgContext)
        {
            float offset = -90;
            float sweepAngle = _angle.Degrees;
            if (_isInverted)
            {
                offset = 90;
                sweepAngle = -sweepAngle;
            }
            // Adjust angles orientation
            float startAngle = dwgContext.RefPoint.RotAngleDegrees + _offsetAngle + offset;

            float tx = (dwgContext.Catalog.LineSpace + dwgContext.Catalog.LineWidth) / 2;
            BasePoint pt = EllipseCenterPoint(StartPoint(dwgContext.RefPoint), dwgContext.RefPoint.RotAngleDegrees + _offsetAngle, _radius, _isInverted);
            RectangleF drawRect = pt.Rect(_radius + tx, dwgContext.ZoomLevel);
            // Starts at the far end of the arc and sweeps back by the same amount. It covers the
            // same span as the left line, [−s−a, −s], traced in the other direction.
            dwgContext.DrawArc(drawRect, -(startAngle + sweepAngle), sweepAngle);
        }

        protected override void DrawTrackBackground(BaseDrawingContext dwgContext)
        {
            float offset = -90;
            float sweepAngle = -_angle.Degrees;
            if (_isInverted)
            {
                offset = 90;
                sweepAngle = -sweepAngle;
            }
            // Adjust angles orientation
            float startAngle = dwgContext.RefPoint.RotAngleDegrees + _offsetAngle + offset;

            BasePoint pt = EllipseCenterPoint(StartPoint(dwgContext.RefPoint), dwgContext.RefPoint.RotAngleDegrees + _offsetAngle, _radius, _isInverted);
            // The background is drawn on the centerline radius, between the two rail arcs.
            RectangleF drawRect = pt.Rect(_radius, dwgContext.ZoomLevel);
            dwgContext.DrawArc(drawRect, -startAngle, sweepAngle);
        }

        #endregion

        #region private helpers

        // Tilted arc calculation
        GraphicsPath TiltedArc(BasePoint startPoint, float angle, float radius, bool isInverted, float width, float zoomLevel, float marginAngle )
        {
            // Builds a closed band between two concentric arcs, halfWidth inside and outside the
            // radius. For example, width 20 and radius 100 give arcs of radius 90 and 110.
            GraphicsPath path = new GraphicsPath();
            float offset = -marginAngle-90;

            path.StartFigure();
            
            float halfWidth = width / 2;

            BasePoint ellipseCenterPoint = EllipseCenterPoint(startPoint, startPoint.RotAngleDegrees, radius, isInverted);

            // marginAngle widens the sweep at both ends. Angle 30 with margin 1 gives a sweep of
            // 32, and offset −91 moves the start back one degree, so the band runs from one degree
            // before the start to one degree after the end.
            float sweepAngle = angle + 2 * marginAngle;
            if (isInverted)
            {
                offset = marginAngle + 90;
                sweepAngle = -sweepAngle;
            }

            // Adjust angles orientation
            float startAngle = startPoint.RotAngleDegrees + offset;

            RectangleF innerOval = ellipseCenterPoint.Rect(radius - halfWidth, zoomLevel);
            // If the inner rectangle lacks a positive height and width, the inner arc is left out,
            // and the figure becomes the outer arc closed by a straight line between its ends.
            if (innerOval.Height > 0 && innerOval.Width > 0)
            {
                path.AddArc(innerOval, -startAngle, -sweepAngle);
            }

            // Adjust angles orientation
            startAngle = startPoint.RotAngleDegrees + offset;
            RectangleF outerOval = ellipseCenterPoint.Rect(radius + halfWidth, zoomLevel);
            // The outer arc is traced from the far end back, so the path runs out along the inner
            // arc, joins the outer arc with a line, and returns; CloseFigure then joins the last
            // point to the first.
            path.AddArc(outerOval, -(startAngle + sweepAngle), sweepAngle);

            path.CloseFigure();

            return path;
        }

        /// <summary>
        /// Returns a copy of pt moved one radius perpendicular to angle: to +90 degrees normally,
        /// or to −90 degrees when inverted.
        /// </summary>
        private BasePoint EllipseCenterPoint(BasePoint pt, float angle, float radius, bool isInverted)
        {
            float cAngle = angle;
            if (isInverted)
            {
                cAngle -= 90;
            }
            else
            {
                cAngle += 90;
            }

            BasePoint rPoint = pt.Clone();
            rPoint.Translate(cAngle, radius);
            return rPoint;
        }

        #endregion
    }
}
