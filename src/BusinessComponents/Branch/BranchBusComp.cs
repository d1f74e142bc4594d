using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using TrackPLAN.BusinessComponents.Base;
using TrackPLAN.BusinessComponents.Catalog;
using TrackPLAN.BusinessComponents.Helpers;

namespace TrackPLAN.BusinessComponents.Branch
{
	#region Class Declaration
	/// <summary>
	/// Defines a class that embodies concrete branch behavior.
	/// </summary>
	internal abstract class BranchBusComp: BaseItemBusComp
	{
		#region Member Attributes
		/// <summary>
		/// The dash length for the branch track at the foreground layer.
		/// </summary>
		protected const float foregroundDashLength = 5.0f;

		/// <summary>
		/// The dash length for the branch track at the background layer.
		/// </summary>
		protected const float backgroundDashLength = 0.5f;
	    
		/// <summary>
		/// The elevation defined for the start rail of the track (left when viewed from start).
		/// </summary>
		protected float _startElevation;

		/// <summary>
		/// The elevation defined for the end rail of the track (right when viewed from start).
		/// </summary>
		protected float _endElevation;

		/// <summary>
		/// Identifies if it has termination elements.
		/// </summary>
		protected bool _noExit;
		
		/// <summary>
		/// Identifies if it is tunnel track or not.
		/// </summary>
		protected bool _isTunnel;
		#endregion
		#region Interface
		#region Abstract
		/// <summary>
		/// Calculates the distance from the start to the end of the track (disregarding the elevation).
		/// </summary>
		/// <value>The distance.</value>
		public abstract float Distance { get; }

		/// <summary>
		/// Implements cloning of the concrete track item instance.<remarks>Forces
		/// the inheriting class to implement this method.</remarks>
		/// </summary>
		/// <returns>The cloned item.</returns>
		public override abstract BaseItemBusComp Clone();

		/// <summary>
		/// Determines the starting point of the track item.
		/// </summary>
		/// <param name="origin">The static reference point.</param>
		/// <returns>The starting point.</returns>
		public override abstract BasePoint StartPoint(BasePoint origin);

		/// <summary>
		/// Determines the ending point of the track item.
		/// </summary>
		/// <param name="origin">The static reference point.</param>
		/// <returns>The ending point.</returns>
		public override abstract BasePoint EndPoint(BasePoint origin);

		/// <summary>
		/// Calculates the region that is occupied by the track item grip.<remarks>Determines 
		/// the precision with which the track item can be selected.</remarks>
		/// <remarks>In concrete implementation of the track type determined by track parameters.</remarks>
		/// </summary>
		/// <param name="rgContext">The region context.</param>
		/// <returns>The grip region.</returns>
		public override abstract Region GetGripRegion(BaseRegionContext rgContext);

		/// <summary>
		/// Calculates the region that is occupied by the track item background.<remarks>Based 
		/// the region hit-test calculations as well as 2d pre-filtering/clipping for rendering.</remarks>
		/// <remarks>In concrete implementation of the track type determined by track parameters.</remarks>
		/// </summary>
		/// <param name="rgContext">The region context.</param>
		/// <returns>The draw region.</returns>
		public override abstract Region GetDrawRegion(BaseRegionContext rgContext);

		/// <summary>
		/// Draws the left track line.
		/// </summary>
		/// <param name="dwgContext">The drawing context.</param>
		protected abstract void DrawLeftTrackLine(CatalogDrawingContext dwgContext);

		/// <summary>
		/// Draws the right track line.
		/// </summary>
		/// <param name="dwgContext">The drawing context.</param>
		protected abstract void DrawRightTrackLine(CatalogDrawingContext dwgContext);

		/// <summary>
		/// Draws the background details of the catalog track style.
		/// </summary>
		/// <param name="dwgContext">The drawing context.</param>
		protected abstract void DrawTrackBackground(BaseDrawingContext dwgContext);
		#endregion
		#region Concrete
		/// <summary>
		/// Determines the elevation defined for the start rail of the track (left when viewed from start).
		/// </summary>
		/// <value>The start elevation.</value>
		public float StartElevation
		{
			get { return _startElevation; }
			set { _startElevation = value; }			
		}

		/// <summary>
		/// Determines the elevation defined for the end rail of the track (right when viewed from start).
		/// </summary>
		/// <value>The end elevation.</value>
		public float EndElevation
		{
			get { return _endElevation; }
			set { _endElevation = value; }			
		}
	
		/// <summary>
		/// Determines the termination elements of the track.
		/// </summary>
		/// <value>A value indicating whether the track has termination elements.</value>
		public bool NoExit
		{
			get { return _noExit; }
			set { _noExit = value; }			
		}
	
		/// <summary>
		/// Determines if it is tunnel track or not.
		/// </summary>
		/// <value>A value indicating whether the track is rendered as tunnel track.</value>
		public bool IsTunnel
		{
			get { return _isTunnel; }
			set { _isTunnel = value; }			
		}
		#endregion
		#endregion
		#region Lifecycle
		/// <summary>
		/// Initializes a new instance of the <see cref="BranchBusComp"/> class.
		/// </summary>
		protected BranchBusComp() : base()
		{
			// A branch is drawn as normal open track unless the other constructor says otherwise.
			_noExit = false;
			_isTunnel = false;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BranchBusComp"/> class.
		/// </summary>
		/// <param name="offsetX">The offset X.</param>
		/// <param name="offsetY">The offset Y.</param>
		/// <param name="offsetAngle">The offset angle.</param>
		/// <param name="noExit">if set to <c>true</c> [no exit] is identified.</param>
		/// <param name="isTunnel">if set to <c>true</c> [is tunnel] is identified.</param>
		protected BranchBusComp(float offsetX, float offsetY, float offsetAngle, bool noExit, bool isTunnel) : base(offsetX, offsetY, offsetAngle)
		{
			// Elevations are not among the parameters here, so they keep their default of zero
			// until set through the properties.
			_noExit = noExit;
			_isTunnel = isTunnel;
		}
		#endregion
		#region Routines
		#region BaseItemBusComp overrides
		/// <summary>
		/// Draws the foreground details of the catalog track style.
		/// </summary>
		/// <param name="dwgContext">The drawing context.</param>
		public override void DrawForeground(CatalogDrawingContext dwgContext)
		{
			// set dash length for dashing and coloring the tunnel track
			if(_isTunnel == true) dwgContext.DashLength = foregroundDashLength;
			
			// draw the foreground details for the catalog track style between two points 
			DrawLeftTrackLine(dwgContext);

			// The left line is drawn before the right, and both see the same dash length set
			// above.
			DrawRightTrackLine(dwgContext);
		}

		/// <summary>
		/// Draws the background details of the catalog track style.
		/// </summary>
		/// <param name="dwgContext">The drawing context.</param>
		public override void DrawBackground(BaseDrawingContext dwgContext)
		{
			// set dash length for dashing the tunnel track
			if(_isTunnel == true) dwgContext.DashLength = backgroundDashLength;
			
			// draw the background details for the catalog track style
			DrawTrackBackground(dwgContext);
		}
		#endregion BaseItemBusComp overrides

		#region Object overrides
		/// <summary>
		/// Provides a string representation of the concrete track item type which should be
		/// used for debugging purpose only. 
		/// </summary>
		/// <returns>string representing the concrete track item type. 
		/// </returns>
		/// <remarks>
		/// Returned string does not indicate the state of the track item, method is overridden
		/// to provide developer with a mean to show name object type in debugger.
		/// </remarks>
		public override string ToString()
		{
			// This string shows only the offsets; the origin overload adds start and end
			// coordinates.
			return string.Format("Branch(Offset=({0},{1},{2}))", _offsetX , _offsetY, _offsetAngle);
		}
		#endregion Object overrides

		/// <summary>
		/// Draws the region of the track branch that receives the geometric hit-test.
		/// </summary>
		/// <param name="dwgContext">The drawing context.</param>
		/// <param name="drawGripRegion">Draws the geometric hit-test region if <c>true</c></param>
		/// <param name="drawDrawRegion">Draws the detail geometric region if <c>true</c></param>
		public void DrawRegion(CatalogDrawingContext dwgContext, bool drawGripRegion, bool drawDrawRegion)
		{
			// One hatch brush serves both regions, so where grip and draw regions overlap they
			// show in the same colour.
			Brush oBrush = new HatchBrush(HatchStyle.Percent50, Color.DarkMagenta, Color.Magenta);

			// The grip region sets how precisely the track can be selected, and the draw region is
			// used for hit-testing and clipping; either can be shown on its own for inspection.
			if(drawGripRegion == true)
			{
				using (Region region = GetGripRegion(dwgContext.RegionContext))
					dwgContext.Gfx.FillRegion(oBrush, region);
			}
			if(drawDrawRegion == true)
			{
				using (Region region = GetDrawRegion(dwgContext.RegionContext))
					dwgContext.Gfx.FillRegion(oBrush, region);
			}
			oBrush.Dispose();
		}

		/// <summary>
		/// Provides a string representation of the concrete track item type which should be
		/// used for debugging purpose only. 
		/// </summary>
		/// <returns>string representing the concrete track item type and actual coordinates for
		/// start- and end points as well as the defined offset values.
		/// </returns>
		/// <remarks>
		/// Some methods are overridden in more generic BaseItemBusComp to provide ToString methods 
		/// with extended information. AT the present this can be usefull when debugging is occuring
		/// at this level of the class hierarchy.
		/// </remarks>
		public override string ToString(BasePoint origin)
		{
			// Uses the abstract StartPoint and EndPoint, so a derived class must be able to
			// compute both ends from the origin.
			return string.Format("Branch(Origin={0},Start={1},End={2},Offset=({3},{4},{5}))", 
				origin.ToString(), StartPoint(origin).ToString(), EndPoint(origin).ToString(), 
				_offsetX.ToString(), _offsetY.ToString(), _offsetAngle.ToString());
		}

		#endregion
	}
	#endregion Class Declaration
}
