using System.Drawing;

namespace TrackPLAN.BusinessComponents.Layout
{
	#region Class Declaration
	/// <summary>
	/// Defines a class that embodies concrete calibration grid drawing/setting behavior.
	/// </summary>
	/// <remarks>Defines static methods and attributes that help to draw/render
	/// the ruler elements part of the WYSIWYG layout control.</remarks>
	internal class CalibrationGridBusComp
	{
	
		#region Interface
        #region Static
        #region Functions
        /// <summary>
		/// Draws the CalibrationGrid instance at the speciefied graphics surface.
		/// </summary>
		/// <param name="gfx">The graphics specified as <see cref="Graphics"/> reference.</param>
		/// <param name="zoomLevel">The zoom level.</param>
		/// <param name="rect">The rectangle.</param>
        /// <param name="lineSpacing">The line spacing distance.</param>
        /// <param name="lineColor">The line color.</param>
		public static void Draw(Graphics gfx, float zoomLevel, RectangleF rect, float lineSpacing, Color lineColor)
		{
			DrawVert(gfx, zoomLevel, rect, lineSpacing, lineColor);
			DrawHoriz(gfx, zoomLevel, rect, lineSpacing, lineColor);
		}
		#endregion
        #endregion Static
		#endregion
		private static void DrawVert(Graphics gfx, float zoomLevel, RectangleF rect, float lineSpacing, Color lineColor)
		{
            // establish an area wide grid starting at an established grid
            float fLineSpacing = lineSpacing * zoomLevel;
            // Lines are placed at multiples of lineSpacing times zoomLevel, so with spacing 10 and
            // zoom 2 they fall every 20 units.
            Pen oGridPen = new Pen(lineColor);

            // start at the grid line closest to the positive edge
            float fOffset = 0.0f;
            // Steps up from 0 to the first grid line at or past the left edge, so lines stay
            // aligned to the origin whatever the visible area. A spacing of 0 or less never
            // advances, and this loop then never ends.
            while (fOffset < rect.Left)
            {
                fOffset += fLineSpacing;
            }

            // run along the horizontal extend from left to right rendering the lines
            while (fOffset <= rect.Right)
            {
                gfx.DrawLine(oGridPen, fOffset, rect.Top, fOffset, rect.Bottom);
                fOffset += fLineSpacing;
            }
            oGridPen.Dispose();
        }

		private static void DrawHoriz(Graphics gfx, float zoomLevel, RectangleF rect, float lineSpacing, Color lineColor)
        {
			// establish an area wide grid starting at an established grid
			float fLineSpacing = lineSpacing * zoomLevel;
            Pen oGridPen = new Pen(lineColor);

            // start at the grid line closest to the positive edge
            float fOffset = 0.0f;
            // Same alignment as the vertical lines, measured from the top edge. A spacing of 0 or
            // less makes this loop endless.
            while (fOffset < rect.Top)
            {
                fOffset += fLineSpacing;
            }

            // run along the vertical extend from top to bottom rendering the lines
            while (fOffset <= rect.Bottom)
            {
                gfx.DrawLine(oGridPen, rect.Left, fOffset, rect.Right, fOffset);
                fOffset += fLineSpacing;
            }
            oGridPen.Dispose();
        }
	}
	#endregion Class Declaration
}
