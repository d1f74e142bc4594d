/*
 * Models one branch built from up to three pieces laid end to end: an optional straight lead-in, a
 * curve that always exists, and an optional straight extension. Each setter and constructor only
 * records the new sizes and sets the arrange flag. Every geometry, region and drawing call first
 * runs ArrangeBranches with the origin it was given, then hands the work to each piece in the
 * order lead-in, curve, extension. The layout is therefore computed lazily, on the first geometry
 * call after a change, and reused until the next change.
 */
using TrackPLAN.BusinessComponents.Base;
using TrackPLAN.BusinessComponents.Catalog;
using TrackPLAN.BusinessComponents.Helpers;

namespace TrackPLAN.BusinessComponents.Branch
{
    #region ExtendedBranchBusComp class
    /// <summary>
    ///     Implementation of the behavior for a curve combined with lines branch.
    /// </summary>
    internal class ExtendedBranchBusComp : BranchBusComp
    {
        #region Class data

        /// <summary>
        /// Null whenever there is no lead-in; it is null after any shift below 0.01, and Shift then
        /// reads as 0.
        /// </summary>
        private StraightBranchBusComp _shiftBranch;
        /// <summary>
        /// Never null: every constructor creates it and nothing clears it, so the code below uses
        /// it without checks.
        /// </summary>
        private CurveBranchBusComp _curveBranch;
        /// <summary>
        /// Null whenever there is no extension, with the same 0.01 threshold as the lead-in.
        /// </summary>
        private StraightBranchBusComp _extensionBranch;
        /// <summary>
        /// Being private, this flag is set only by this class's constructors and setters; it is
        /// cleared only at the end of ArrangeBranches.
        /// </summary>
        private bool _needArrange;

        #endregion

        #region Public class interface

        public float Radius
        {
            get { return _curveBranch.Radius; }
            // A new radius moves the curve's end point, so the extension has to be placed again.
            set { _curveBranch.Radius = value; _needArrange = true; }
        }
        public float Angle
        {
            get { return _curveBranch.Angle; }
            // A new angle also moves the curve's end, so the layout is marked stale.
            set { _curveBranch.Angle = value; _needArrange = true; }
        }
        public bool IsInverted
        {
            get { return _curveBranch.IsInverted; }
            // Inverting moves the curve's end point, so the extension must be placed again.
            set { _curveBranch.IsInverted = value; _needArrange = true; }
        }
        public float Shift
        {
            get
            {
                if (_shiftBranch != null)
                    return _shiftBranch.Length;
                else
                    return 0.0F;
            }
            set
            {
                // Lengths below 0.01, including zero and negative values, remove the lead-in. For
                // example, 0.005 leaves the field null, and the getter then returns 0.
                if (value < 0.01F)
                {
                    _shiftBranch = null;
                }
                else
                {
                    // An existing lead-in is reused with a new length. Its offsets stay stale
                    // until the next arrange.
                    if (_shiftBranch == null)
                    {
                        _shiftBranch = new StraightBranchBusComp();
                    }
                    _shiftBranch.Length = value;
                }
                _needArrange = true;
            }
        }
        public float Extension
        {
            get
            {
                if (_extensionBranch != null)
                    return _extensionBranch.Length;
                else
                    return 0.0F;
            }
            set
            {
                // Same rule as Shift: lengths below 0.01 remove the extension, and 0.01 or more
                // keeps or creates it.
                if (value < 0.01F)
                {
                    _extensionBranch = null;
                }
                else
                {
                    if (_extensionBranch == null)
                    {
                        _extensionBranch = new StraightBranchBusComp();
                    }
                    _extensionBranch.Length = value;
                }
                _needArrange = true;
            }
        }
        public override float Distance
        {
            get 
            {
                // Sums the Distance of each piece that is present. With no lead-in and no
                // extension, this is just the curve's Distance.
                float distance = 0.0F;
                if (_shiftBranch != null)
                    distance += _shiftBranch.Distance;
                distance += _curveBranch.Distance;
                if (_extensionBranch != null)
                    distance += _extensionBranch.Distance;
                return distance;
            }

        }
        /// <summary>
        /// These three accessors may return null for the straight pieces. The pieces' offsets are
        /// only current after a geometry call has arranged them.
        /// </summary>
        internal StraightBranchBusComp ShiftBranch
        {
            get { return _shiftBranch; }
        }
        internal CurveBranchBusComp CurveBranch
        {
            get { return _curveBranch; }
        }
        internal StraightBranchBusComp ExtensionBranch
        {
            get { return _extensionBranch; }
        }
        #endregion

        #region Constructors

        public ExtendedBranchBusComp()
        {
            _needArrange = true;
            _shiftBranch = null;
            _curveBranch = new CurveBranchBusComp();
            _extensionBranch = null;
        }
        public ExtendedBranchBusComp(float radius, float angle,
                                     bool isInverted)
        {
            // The flag starts set in every constructor, so the first geometry call lays the pieces
            // out.
            _needArrange = true;
            _shiftBranch = null;
            _curveBranch = new CurveBranchBusComp(radius, angle,
                                                  isInverted);
            _extensionBranch = null;
        }
        public ExtendedBranchBusComp(float radius, float angle,
                                     bool isInverted, float shift,
                                     float extension)
        {
            _needArrange = true;
            // Like the setters, lengths below 0.01 are dropped and 0.01 itself is kept.
            if (shift >= 0.01F)
            {
                _shiftBranch = new StraightBranchBusComp(shift);
            }
            else
            {
                _shiftBranch = null;
            }
            _curveBranch = new CurveBranchBusComp(radius, angle,
                                                  isInverted);
            if (extension >= 0.01F)
            {
                _extensionBranch = new StraightBranchBusComp(extension);
            }
            else
            {
                _extensionBranch = null;
            }
        }
        /// <summary>
        /// Passes the placement values to the base class, which provides the offsets that
        /// ArrangeBranches later copies to the first piece.
        /// </summary>
        public ExtendedBranchBusComp(float offsetX, float offsetY,
                                     float offsetAngle, bool noExit,
                                     bool isTunnel,
                                     float radius, float angle,
                                     bool isInverted)
            : base(offsetX, offsetY, offsetAngle, noExit, isTunnel)
        {
            _needArrange = true;
            _shiftBranch = null;
            _curveBranch = new CurveBranchBusComp(radius, angle,
                                                  isInverted);
            _extensionBranch = null;
        }
        public ExtendedBranchBusComp(float offsetX, float offsetY,
                                     float offsetAngle, bool noExit,
                                     bool isTunnel,
                                     float radius, float angle,
                                     bool isInverted, float shift,
                                     float extension)
            : base(offsetX, offsetY, offsetAngle, noExit, isTunnel)
        {
            _needArrange = true;
            // Same threshold as the three-argument-plus-lengths constructor: pieces shorter than
            // 0.01 are not created.
            if (shift >= 0.01F)
            {
                _shiftBranch = new StraightBranchBusComp(shift);
            }
            else
            {
                _shiftBranch = null;
            }
            _curveBranch = new CurveBranchBusComp(radius, angle,
                                                  isInverted);
            if (extension >= 0.01F)
            {
                _extensionBranch = new StraightBranchBusComp(extension);
            }
            else
            {
                _extensionBranch = null;
            }
        }

        #endregion

        #region Base interface overrides

        public override BaseItemBusComp Clone()
        {
            // Missing pieces are passed on as length 0. Because 0 is below 0.01, the clone also
            // lacks them, so it has the same shape with new, unarranged pieces.
            float shift = 0.0F;
            float extension = 0.0F;
            if (_shiftBranch != null)
                shift = _shiftBranch.Length;
            if (_extensionBranch != null)
                extension = _extensionBranch.Length;
            return new ExtendedBranchBusComp(_offsetX, _offsetY,
                                             _offsetAngle, _noExit, _isTunnel,
                                             _curveBranch.Radius,
                                             _curveBranch.Angle,
                                             _curveBranch.IsInverted,
                                             shift,
                                             extension);
        }

        public override BasePoint StartPoint(BasePoint origin)
        {
            // Arrangement must run first so that each piece's offsets match the current lengths
            // before a point is read from it.
            ArrangeBranches(origin);
            // The lead-in is the first piece when present, so the branch starts where it starts;
            // otherwise the curve starts the branch.
            if (_shiftBranch != null)
                return _shiftBranch.StartPoint(origin);
            else
                return _curveBranch.StartPoint(origin);
        }

        public override BasePoint EndPoint(BasePoint origin)
        {
            ArrangeBranches(origin);
            // The extension is the last piece when present; otherwise the curve's end ends the
            // branch.
            if (_extensionBranch != null)
                return _extensionBranch.EndPoint(origin);
            else
                return _curveBranch.EndPoint(origin);
        }
        public override System.Drawing.Region GetGripRegion(BaseRegionContext rgContext)
        {
            TracingHelper.TraceClassMethod("Branch", ToString(rgContext.RefPoint));
            // Uses the context's reference point as the origin for layout, then unions each
            // present piece's grip region.
            ArrangeBranches(rgContext.RefPoint);
            RegionHelper regions = new RegionHelper();
            if (_shiftBranch != null)
                regions.Union(_shiftBranch.GetGripRegion(rgContext));
            regions.Union(_curveBranch.GetGripRegion(rgContext));
            if (_extensionBranch != null)
                regions.Union(_extensionBranch.GetGripRegion(rgContext));
            return regions.Region;
        }
        public override System.Drawing.Region GetDrawRegion(BaseRegionContext rgContext)
        {
            TracingHelper.TraceClassMethod("Branch", ToString(rgContext.RefPoint));
            // Same piece order and union as the grip region, but built from each piece's draw
            // region.
            ArrangeBranches(rgContext.RefPoint);
            RegionHelper regions = new RegionHelper();
            if (_shiftBranch != null)
                regions.Union(_shiftBranch.GetDrawRegion(rgContext));
            regions.Union(_curveBranch.GetDrawRegion(rgContext));
            if (_extensionBranch != null)
                regions.Union(_extensionBranch.GetDrawRegion(rgContext));
            return regions.Region;
        }
        protected override void DrawLeftTrackLine(CatalogDrawingContext dwgContext)
        {
            // Draws the foreground of each present piece in the lead-in, curve, extension order.
            // The right-hand variant below does the same.
            ArrangeBranches(dwgContext.RefPoint);
            if (_shiftBranch != null)
                _shiftBranch.DrawForeground(dwgContext);
            _curveBranch.DrawForeground(dwgContext);
            if (_extensionBranch != null)
                _extensionBranch.DrawForeground(dwgContext);
        }
        protected override void DrawRightTrackLine(CatalogDrawingContext dwgContext)
        {
            ArrangeBranches(dwgContext.RefPoint);
            if (_shiftBranch != null)
                _shiftBranch.DrawForeground(dwgContext);
            _curveBranch.DrawForeground(dwgContext);
            if (_extensionBranch != null)
                _extensionBranch.DrawForeground(dwgContext);
        }
        protected override void DrawTrackBackground(BaseDrawingContext dwgContext)
        {
            // The background is drawn per piece in the same order after the same arrangement step.
            ArrangeBranches(dwgContext.RefPoint);
            if (_shiftBranch != null)
                _shiftBranch.DrawBackground(dwgContext);
            _curveBranch.DrawBackground(dwgContext);
            if (_extensionBranch != null)
                _extensionBranch.DrawBackground(dwgContext);
        }

        #endregion

        #region Private interface

        /// <summary>
        /// Lays the pieces end to end: lead-in at the branch offset, the curve after it, and the
        /// extension at the curve's end. It only runs when the flag is set; the offsets are kept in
        /// the origin's own frame, so they hold for any later origin.
        /// </summary>
        private void ArrangeBranches(BasePoint origin)
        {
            // Skips all work when nothing changed since the last arrange, even if a different
            // origin is passed in.
            if (_needArrange)
            {
                BasePoint curveStartPoint;
                float x;
                float y;
                if (_shiftBranch != null)
                {
                    _shiftBranch.OffsetX = _offsetX;
                    _shiftBranch.OffsetY = _offsetY;
                    _shiftBranch.OffsetAngle = _offsetAngle;
                    // Offsets are copied before the end point is read, so that the lead-in's end
                    // reflects the branch's own placement.
                    curveStartPoint = _shiftBranch.EndPoint(origin);
                    // The end point's angle is turned by 180 degrees before it becomes the start
                    // angle of the next piece.
                    curveStartPoint.RotAngle.MoreDegrees(180.0F);
                    // With a lead-in, the curve starts at the lead-in's end point, turned back
                    // into the origin's frame like the extension below.
                    RotateVector(curveStartPoint.Point.X - origin.Point.X, curveStartPoint.Point.Y - origin.Point.Y, -origin.RotAngleDegrees, out x, out y);
                    _curveBranch.OffsetX = x;
                    _curveBranch.OffsetY = y;
                    // The stored angle is made relative to the origin by subtracting the origin's
                    // angle, matching the turned-back position above.
                    _curveBranch.OffsetAngle = curveStartPoint.RotAngle.SubDegrees(origin.RotAngleDegrees);
                }
                else
                {
                    // Without a lead-in, the curve takes the branch's own offsets directly.
                    _curveBranch.OffsetX = _offsetX;
                    _curveBranch.OffsetY = _offsetY;
                    _curveBranch.OffsetAngle = _offsetAngle;
                }
                // The curve's end is computed even when there is no extension; it is only used if
                // one exists.
                BasePoint extensionStartPoint = _curveBranch.EndPoint(origin);
                extensionStartPoint.RotAngle.MoreDegrees(180.0F);
                if (_extensionBranch != null)
                {
                    // Extension offsets are stored relative to the origin and turned back by its
                    // angle; for example, an end at (150, 40) with an origin at (100, 0) and angle
                    // 0 gives offsets (50, 40).
                    RotateVector(extensionStartPoint.Point.X - origin.Point.X, extensionStartPoint.Point.Y - origin.Point.Y, -origin.RotAngleDegrees, out x, out y);
                    _extensionBranch.OffsetX = x;
                    _extensionBranch.OffsetY = y;
                    _extensionBranch.OffsetAngle = extensionStartPoint.RotAngle.SubDegrees(origin.RotAngleDegrees);
                }
                // Clearing the flag here is what makes later calls reuse these offsets until a
                // setter marks the layout stale again.
                _needArrange = false;
            }
        }

        #endregion
    }
    #endregion
}
