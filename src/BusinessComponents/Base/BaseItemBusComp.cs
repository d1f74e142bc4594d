using TrackPLAN.BusinessComponents.Catalog;

namespace TrackPLAN.BusinessComponents.Base
{
	#region Class Declaration
	/// <summary>
	/// Defines a class that provides methods that are common to all items that can be presented on the layout.
	/// </summary>
	internal abstract class BaseItemBusComp
	{
		#region Member Attributes
		/// <summary>
		/// The 2d clipping (for prefiltering) margin for distance from the item.
		/// </summary>
		protected const float clippingWidthMargin = 5.0f;

		/// <summary>
		/// The 2d clipping (for prefiltering) margin for angle(s) from the item.
		/// </summary>
		protected const float clippingAngleMargin = 1.0f;

		//the following protected attributes represent deltas between the track vector and the 
		//the graphic (back- and foreground) elements. These attribute defaults can be overriden
		//in derived classes by situation specific deltas.

		/// <summary>
		/// The delta X to be applied to the calculated point/vector to make the background and 
		/// foreground graphic elements to align with the track vector.
		/// </summary>
		protected float _offsetX;

		/// <summary>
		/// The delta Y to be applied to the calculated point/vector to make the background and 
		/// foreground graphic elements to align with the track vector.
		/// </summary>
		protected float _offsetY;

		/// <summary>
		/// The delta in degrees to be applied to the calculated point/vector to make the background 
		/// and foreground graphic elements to align with the track vector.
		/// </summary>
		protected float _offsetAngle;
		#endregion
		#region Interface
		#region Abstract

		/// <summary>
		/// Implements cloning of the concrete track item instance.<remarks>Forces
		/// the inheriting class to implement this method.</remarks>
		/// </summary>
		/// <returns>The cloned item.</returns>
		public abstract BaseItemBusComp Clone();

		
		/// <summary>
		/// Determines the starting point of the track item.
		/// </summary>
		/// <param name="origin">The static reference point.</param>
		/// <returns>The starting point.</returns>
		public abstract BasePoint StartPoint(BasePoint origin);

		
		/// <summary>
		/// Determines the ending point of the track item.
		/// </summary>
		/// <param name="origin">The static reference point.</param>
		/// <returns>The ending point.</returns>
		public abstract BasePoint EndPoint(BasePoint origin);

		/// <summary>
		/// Calculates the region that is occupied by the track item grip.<remarks>Determines 
		/// the precision with which the track item can be selected.</remarks>
		/// <remarks>In concrete implementation of the track type determined by track parameters.</remarks>
		/// </summary>
		/// <param name="rgContext">The region context.</param>
		/// <returns>The grip region.</returns>
		public abstract System.Drawing.Region GetGripRegion(BaseRegionContext rgContext);

		
		/// <summary>
		/// Calculates the region that is occupied by the track item background.<remarks>Based 
		/// the region hit-test calculations as well as 2d pre-filtering/clipping for rendering.</remarks>
		/// <remarks>In concrete implementation of the track type determined by track parameters.</remarks>
		/// </summary>
		/// <param name="rgContext">The region context.</param>
		/// <returns>The draw region.</returns>
		public abstract System.Drawing.Region GetDrawRegion(BaseRegionContext rgContext);

		/// <summary>
		/// Draws the foreground details of the catalog track style.
		/// </summary>
		/// <param name="dwgContext">The drawing context.</param>
		public abstract void DrawForeground(CatalogDrawingContext dwgContext);

		
		/// <summary>
		/// Draws the background details of the catalog track style.
		/// </summary>
		/// <param name="dwgContext">The drawing context.</param>
		public abstract void DrawBackground(BaseDrawingContext dwgContext);
		#endregion
		#region Concrete
		/// <summary>
		/// Determines the delta X to be applied to the calculated point/vector to make the 
		/// background and foreground graphic elements to align with the track vector.
		/// </summary>
		/// <value>The offset X.</value>
		public float OffsetX
		{
			get { return _offsetX; }
			set { _offsetX = value; }
		}

		/// <summary>
		/// Determines the delta Y to be applied to the calculated point/vector to make the 
		/// background and foreground graphic elements to align with the track vector.
		/// </summary>
		/// <value>The offset Y.</value>
		public float OffsetY
		{
			get { return _offsetY; }
			set { _offsetY = value; }
		}

		/// <summary>
		/// Determines the delta in degrees to be applied to the calculated point/vector to 
		/// make the background and foreground graphic elements to align with the track vector.
		/// </summary>
		/// <value>The offset angle.</value>
		public float OffsetAngle
		{
			get { return _offsetAngle; }
			set { _offsetAngle = value; }
		}
		#endregion
		#endregion
		#region Lifecycle
		/// <summary>
		/// Initializes a new instance of the <see cref="BaseItemBusComp"/> class.
		/// </summary>
		protected BaseItemBusComp()
		{
			// A new item starts with no correction, so its graphics sit exactly on the track
			// vector until a derived class sets its own deltas.
			_offsetX = 0.0f;
			_offsetY = 0.0f;
			_offsetAngle = 0.0f;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseItemBusComp"/> class.
		/// </summary>
		/// <param name="offsetX">The offset X.</param>
		/// <param name="offsetY">The offset Y.</param>
		/// <param name="offsetAngle">The offset angle.</param>
		protected BaseItemBusComp(float offsetX, float offsetY, float offsetAngle)
		{
			_offsetX = offsetX;
			_offsetY = offsetY;
			_offsetAngle = offsetAngle;
		}
		#endregion
		#region Routines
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
			// This string carries only the offsets; the overload that takes an origin also
			// includes the start and end points.
			return string.Format("BaseItem(Offset=({0},{1},{2}))", _offsetX , _offsetY, _offsetAngle);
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
		public virtual string ToString(BasePoint origin)
		{
			// StartPoint and EndPoint are abstract, so this string depends on the derived class
			// being able to compute both ends from the origin.
			return string.Format("BaseItem(Origin={0},Start={1},End={2},Offset=({3},{4},{5}))", 
				origin.ToString(), StartPoint(origin).ToString(), EndPoint(origin).ToString(), 
				_offsetX.ToString(), _offsetY.ToString(), _offsetAngle.ToString());
		}

		/// <summary>
		/// Rotate the X coordinate of the vector.
		/// </summary>
		/// <param name="xCoord">The original X coordinate.</param>
		/// <param name="yCoord">The original Y coordinate.</param>
		/// <param name="rotateAngle">The angle in degrees to rotate.</param>
		/// <returns>The new X coordinate.</returns>
		protected float RotateX(float xCoord, float yCoord, float rotateAngle)
		{
			// calculate actual length of vector
			float fLength = (float) System.Math.Sqrt(System.Math.Pow(xCoord, 2)+ System.Math.Pow(yCoord, 2));

			// get angle of vector originates in
			BaseAngle oAngle = new BaseAngle();
			// The starting angle has sine x/length and cosine y/length; Atan2 reads it in its own
			// quadrant, and it is then turned by rotateAngle degrees.
			oAngle.Atan2(xCoord, yCoord);
			oAngle.MoreDegrees(rotateAngle);

			//return new X coordinate of rotation
			return oAngle.Sin*fLength;
		}


		/// <summary>
		/// Rotate the Y coordinate of the vector.
		/// </summary>
		/// <param name="xCoord">The original X coordinate.</param>
		/// <param name="yCoord">The original Y coordinate.</param>
		/// <param name="rotateAngle">The angle in degrees to rotate.</param>
		/// <returns>The new Y coordinate.</returns>
		protected float RotateY(float xCoord, float yCoord, float rotateAngle)
		{
			// calculate actual length of vector
			float fLength = (float) System.Math.Sqrt(System.Math.Pow(xCoord, 2)+ System.Math.Pow(yCoord, 2));

			// get angle of vector originates in
			BaseAngle oAngle = new BaseAngle();
			// The same starting angle as in RotateX.
			oAngle.Atan2(xCoord, yCoord);
			oAngle.MoreDegrees(rotateAngle);

			//return new Y coordinate of rotation
			return oAngle.Cos*fLength;
		}

		/// <summary>
		/// Rotates a provided vector over defined degrees.
		/// </summary>
		/// <param name="xCoord">The x of the source vector.</param>
		/// <param name="yCoord">The y of the source vector.</param>
		/// <param name="rotateAngle">The rotation angle in degrees.</param>
		/// <param name="xTarget">The x of the target vector.</param>
		/// <param name="yTarget">The y of the target vector.</param>
		/// <remarks>
		/// In practice this only works for a Y ascending from top to the bottom of the window/screen.
		/// For reasons of simplicity in other code the y needs to ascend from the bottom to the top.
		/// This means a temporary swap of two signs (due to cos 0=1 and sin 0=0).
		/// </remarks>
		protected void RotateVector(float xCoord, float yCoord, float rotateAngle, out float xTarget, 
			out float yTarget)
		{
			// The rotation formulas assume Y grows downward, so Y is negated on the way in and
			// negated again on the way out, keeping callers in a bottom-to-top Y system.
			yCoord = -yCoord;

			BaseAngle oAngle = new BaseAngle();
			oAngle.Degrees = rotateAngle;

			// All four products are taken from the same original coordinates before either target
			// is assigned, so x and y are rotated together rather than one after the other.
			float fXcosA = xCoord*oAngle.Cos;
			float fYcosA = yCoord*oAngle.Cos;
			float fXsinA = xCoord*oAngle.Sin;
			float fYsinA = yCoord*oAngle.Sin;

			// Standard 2D rotation: x' = x cos A - y sin A, y' = x sin A + y cos A. For example
			// (1, 0) turned 90 degrees gives (0, 1) before the final sign swap, and (0, -1) after
			// it.
			xTarget = fXcosA-fYsinA;
			yTarget = fXsinA+fYcosA;

			// Restores the caller's Y direction, undoing the negation made on entry.
			yTarget = -yTarget;
		}
		#endregion
	}
	#endregion Class Declaration
}
