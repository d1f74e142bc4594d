namespace TrackPLAN.BusinessComponents.Branch
{
    using System.Drawing;
    using System.Drawing.Drawing2D;

    using TrackPLAN.BusinessComponents.Base;
    using TrackPLAN.BusinessComponents.Catalog;
    using TrackPLAN.BusinessComponents.Helpers;

    /// <summary>
    /// Defines a straight branch business component.
    /// </summary>
    internal class StraightBranchBusComp : BranchBusComp
    {
        #region Fields
        
        /// <summary>
        /// Length of the straight branch.
        /// </summary>
        private float _length;

        #endregion

        #region Constructors

        /// <summary>
        /// Initialize a new instance of the <c>StraightBranchBusComp</c> class.
        /// </summary>
        public StraightBranchBusComp()
        {
            _length = 0;
        }

        /// <summary>
        /// Initialize a new instance of the <c>StraightBranchBusComp</c> class.
        /// </summary>
        public StraightBranchBusComp(float length)
        {
            _length = length;
        }

        /// <summary>
        /// Initialize a new instance of the <c>StraightBranchBusComp</c> class.
        /// </summary>
        public StraightBranchBusComp(float offsetX, float offsetY, float offsetAngle,
            bool noExit, bool isTunnel, float length)
            : base(offsetX, offsetY, offsetAngle, noExit, isTunnel)
        {
            _length = length;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the length.
        /// </summary>
        public float Length
        {
            get { return _length; }
            set { _length = value; }
        }

        /// <summary>
        /// Gets the length.
        /// </summary>
        public override float Distance
        {
            get { return _length; }
        }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Clones a straight branch bus comp.
        /// </summary>
        public override BaseItemBusComp Clone()
        {
            return new StraightBranchBusComp(_offsetX, _offsetY, _offsetAngle, _noExit, _isTunnel, _length);
        }

        /// <summary>
        /// Returns the start point of the straight branch bus comp.
        /// </summary>
        public override BasePoint StartPoint(BasePoint origin)
        {
            BasePoint freeEnd = origin.Clone();

            float x;
            float y;
            // The local offset is rotated by the origin's heading, then added, so the branch
            // follows the rotation of the piece it belongs to.
            RotateVector(_offsetX, _offsetY, freeEnd.RotAngleDegrees, out x, out y);
            freeEnd.Offset(x, y);
            // The start heading is the origin heading plus the branch's own angle offset.
            freeEnd.RotAngle.MoreDegrees(_offsetAngle);

            return freeEnd;
        }

        /// <summary>
        /// Returns the end point of the straight branch bus comp.
        /// </summary>
        public override BasePoint EndPoint(BasePoint origin)
        {
            BasePoint freeEnd = StartPoint(origin);
            // The end lies one length along the start heading; turning it by 180 degrees makes the
            // end point face back toward the start.
            freeEnd.Translate(freeEnd.RotAngleDegrees, _length);
            freeEnd.RotAngle.MoreDegrees(180);
            return freeEnd;
        }

        /// <summary>
        /// Returns the grip region of the straight branch bus comp.
        /// </summary>
        public override Region GetGripRegion(BaseRegionContext rgContext)
        {
            TracingHelper.TraceClassMethod("Branch", ToString(rgContext.RefPoint));

            using (GraphicsPath path = TiltedRectangle(
                    StartPoint(rgContext.RefPoint),
                    EndPoint(rgContext.RefPoint),
                    rgContext.Catalog.TrackWidth,
                    rgContext.ZoomLevel))
            {
                return new Region(path);
            }
        }

        /// <summary>
        /// Returns the draw region of the straight branch bus comp.
        /// </summary>
        public override Region GetDrawRegion(BaseRegionContext rgContext)
        {
            TracingHelper.TraceClassMethod("Branch", ToString(rgContext.RefPoint));

            BasePoint startPoint = StartPoint(rgContext.RefPoint);
            BasePoint endPoint = EndPoint(rgContext.RefPoint);

            // Five screen units converted to drawing units; at zoom 2 the margin is 2.5, widening
            // the region by 5 in total.
            float offset = 5 / rgContext.ZoomLevel;
            // The start is pushed backward and the end forward, both along the start heading, so
            // the region extends past both ends.
            startPoint.Translate(startPoint.RotAngleDegrees + 180, offset);
            endPoint.Translate(startPoint.RotAngleDegrees, offset);

            using (GraphicsPath path = TiltedRectangle(
                    startPoint,
                    endPoint,
                    rgContext.Catalog.TrackWidth + 2 * offset,
                    rgContext.ZoomLevel))
            {
                return new Region(path);
            }
        }

        /// <summary>
        /// Draws the geometry of the left geometry of a straight branch.
        /// </summary>
        protected override void DrawLeftTrackLine(CatalogDrawingContext dwgContext)
        {
            // The left rail sits 90 degrees to the left of the branch heading, at half of line
            // space plus line width from the centre line; for space 4 and width 2 that is 3.
            float angle = dwgContext.RefPoint.RotAngleDegrees + _offsetAngle + 90;

            float offset = (dwgContext.Catalog.LineSpace + dwgContext.Catalog.LineWidth) / 2;

            BasePoint startPoint = StartPoint(dwgContext.RefPoint);
            startPoint.Translate(angle, offset);

            BasePoint endPoint = EndPoint(dwgContext.RefPoint);
            endPoint.Translate(angle, offset);

            dwgContext.DrawLine(startPoint.ZoomPoint(dwgContext.ZoomLevel), endPoint.ZoomPoint(dwgContext.ZoomLevel));
        }

        /// <summary>
        /// Draws the geometry of the right geometry of a straight branch.
        /// </summary>
        protected override void DrawRightTrackLine(CatalogDrawingContext dwgContext)
        {
            // Mirror of the left rail, 90 degrees to the right.
            float angle = dwgContext.RefPoint.RotAngleDegrees + _offsetAngle - 90;
            float offset = (dwgContext.Catalog.LineSpace + dwgContext.Catalog.LineWidth) / 2;

            BasePoint startPoint = StartPoint(dwgContext.RefPoint);
            startPoint.Translate(angle, offset);

            BasePoint endPoint = EndPoint(dwgContext.RefPoint);
            endPoint.Translate(angle, offset);

            dwgContext.DrawLine(startPoint.ZoomPoint(dwgContext.ZoomLevel), endPoint.ZoomPoint(dwgContext.ZoomLevel));
        }

        /// <summary>
        /// Draws the geometry of the middle line of a straight branch.
        /// </summary>
        protected override void DrawTrackBackground(BaseDrawingContext context)
        {
            context.DrawLine(
                StartPoint(context.RefPoint).ZoomPoint(context.ZoomLevel),
                EndPoint(context.RefPoint).ZoomPoint(context.ZoomLevel));
        }
        #endregion

        #region Private Methods
        
        /// <summary>
        /// Returns the drawing path to build a region to represent a straight branch.
        /// </summary>
        private GraphicsPath TiltedRectangle(BasePoint startPoint, BasePoint endPoint, float width, float zoomLevel)
        {
            BasePoint corner;
            PointF[] points = new PointF[4];

            corner = startPoint.Clone();
            // Corners are taken at plus and minus 90 degrees from each end's own heading. Because
            // the end heading is reversed, the two sides cross over, keeping the four points in an
            // order that traces the outline.
            corner.Translate(startPoint.RotAngleDegrees + 90, width / 2);
            points[0] = corner.ZoomPoint(zoomLevel);

            corner = endPoint.Clone();
            corner.Translate(endPoint.RotAngleDegrees - 90, width / 2);
            points[1] = corner.ZoomPoint(zoomLevel);

            corner = endPoint.Clone();
            corner.Translate(endPoint.RotAngleDegrees + 90, width / 2);
            points[2] = corner.ZoomPoint(zoomLevel);

            corner = startPoint.Clone();
            corner.Translate(startPoint.RotAngleDegrees - 90, width / 2);
            points[3] = corner.ZoomPoint(zoomLevel);

            GraphicsPath path = new GraphicsPath();
            path.AddPolygon(points);
            return path;
        }
        #endregion
    }
}
