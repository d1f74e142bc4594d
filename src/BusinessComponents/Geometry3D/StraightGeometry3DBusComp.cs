/*
 * Builds the 3D solid for a straight or curved track section as a rectangular prism. The section's
 * start and end points are pushed half the track width to either side, and the four corners and
 * two elevations go to the base class's GetRectangularPrismModel. The width is the catalog's line
 * spacing plus its line width. A curve over 10 degrees is split into two halves, each its own
 * CurveGeometry3DBusComp, which split again while over 10 degrees. Their models are concatenated,
 * so a 90 degree curve becomes 16 straight slabs of 5.625 degrees approximating the arc.
 */
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using TrackPLAN.BusinessComponents.Base;
using TrackPLAN.BusinessComponents.Branch;
using TrackPLAN.BusinessComponents.Track;
using Size = System.Drawing.Size;

namespace TrackPLAN.BusinessComponents.Geometry3D
{
	internal class StraightGeometry3DBusComp : Geometry3DBusComp
	{
		private float _startElevation;
		private float _endElevation;
		private BasePoint _startPoint;
		private BasePoint _endPoint;
		private float _width;

		#region Ctors

		public StraightGeometry3DBusComp(StraightBranchBusComp branch, TrackBusComp track, Size moduleSize)
			: base(moduleSize)
		{
			_startElevation = branch.StartElevation;
			_endElevation = branch.EndElevation;
			// World-space ends come from offsetting the branch against the track origin.
			_startPoint = branch.StartPoint(track.Origin);
			_endPoint = branch.EndPoint(track.Origin);
			_width = track.Catalog.LineSpace + track.Catalog.LineWidth;
		}

		public StraightGeometry3DBusComp(float startElevation, float endElevation, BasePoint startPoint, BasePoint endPoint, float width, Size moduleSize)
			: base(moduleSize)
		{
			_startElevation = startElevation;
			_endElevation = endElevation;
			_startPoint = startPoint;
			_endPoint = endPoint;
			_width = width;
		}
		
		#endregion

		#region Méthodes (virtuelles)

		public override IList<GeometryModel3D> GetModels(Brush brush)
		{
			var topStartPoint = _startPoint.Clone();
			// Each end is shifted half the width at right angles to its own heading, -90 for one
			// edge and +90 for the other. With a width of 10, the corners sit 5 units either side
			// of the centre line.
			topStartPoint.Translate(topStartPoint.RotAngleDegrees - 90, _width / 2);
			var bottomStartPoint = _startPoint.Clone();
			bottomStartPoint.Translate(bottomStartPoint.RotAngleDegrees + 90, _width / 2);
			var topEndPoint = _endPoint.Clone();
			topEndPoint.Translate(topEndPoint.RotAngleDegrees - 90, _width / 2);
			var bottomEndPoint = _endPoint.Clone();
			bottomEndPoint.Translate(bottomEndPoint.RotAngleDegrees + 90, _width / 2);

			// Fixed slab thickness, independent of zoom and track width.
			var depth = 4.0;
			// Corners are passed in perimeter order: bottom-start, top-start, top-end, bottom-end.
			// This traces the quadrilateral without crossing its diagonals.
			var model = GetRectangularPrismModel(bottomStartPoint, topStartPoint, _startElevation, topEndPoint, bottomEndPoint, _endElevation, depth, brush);
			return new List<GeometryModel3D> { model };
		}
		
		#endregion
	}

	internal class CurveGeometry3DBusComp : StraightGeometry3DBusComp
	{
		private CurveGeometry3DBusComp _firstCurve = null;
		private CurveGeometry3DBusComp _secondCurve = null;
	
		/// <summary>
		/// The base still receives the whole branch, so a curve of 10 degrees or less is drawn as
		/// one straight prism between its two ends.
		/// </summary>
		public CurveGeometry3DBusComp(CurveBranchBusComp branch, TrackBusComp track, Size moduleSize)
			: base(branch.StartElevation, branch.EndElevation, branch.StartPoint(track.Origin), branch.EndPoint(track.Origin), track.Catalog.LineSpace + track.Catalog.LineWidth, moduleSize)
		{
			// Each half keeps the radius and takes half the angle, so a 40 degree curve splits
			// into 20 and then into 10, which stops. That gives four pieces.
			if (branch.Angle > 10)
			{
				// Construction de la première tranche
				CurveBranchBusComp firstCurve = new CurveBranchBusComp(branch.OffsetX, branch.OffsetY, branch.OffsetAngle, false, branch.IsTunnel, branch.Radius, branch.Angle / 2, branch.IsInverted);
				firstCurve.StartElevation = branch.StartElevation;
				// The joint's elevation is interpolated by distance. If the half's Distance is
				// half the branch's, elevations of 0 and 10 give 5 at the joint.
				firstCurve.EndElevation = branch.StartElevation + (branch.EndElevation - branch.StartElevation) * (firstCurve.Distance / branch.Distance);
				
				// obtention de l'origine de la deuxième tranche
				BasePoint secondStart = firstCurve.EndPoint(new BasePoint(0, 0, 0, 0));
				secondStart.RotAngle.MoreDegrees(180);
				
				// Construction de la deuxième tranche
				CurveBranchBusComp secondCurve = new CurveBranchBusComp(secondStart.Point.X, secondStart.Point.Y, secondStart.RotAngleDegrees, false, branch.IsTunnel, branch.Radius, branch.Angle / 2, branch.IsInverted);
				// Chaining through the joint's elevation keeps the two halves level where they
				// meet.
				secondCurve.StartElevation = firstCurve.EndElevation;
				secondCurve.EndElevation = branch.EndElevation;
				_firstCurve = new CurveGeometry3DBusComp(firstCurve, track, moduleSize);
				_secondCurve = new CurveGeometry3DBusComp(secondCurve, track, moduleSize);
			}			
		}
		
		#region Méthodes virtuelles

		public override IList<GeometryModel3D> GetModels(Brush brush)
		{
			// A split curve renders only its halves. The chord prism from the base class is used
			// only when no split happened.
			if (_firstCurve != null && _secondCurve != null)
			{
				var models = new List<GeometryModel3D>();
				models.AddRange(_firstCurve.GetModels(brush));
				models.AddRange(_secondCurve.GetModels(brush));
				return models;
			}

			return base.GetModels(brush);
		}

		#endregion
	}
}
