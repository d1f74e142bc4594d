/*
 * Draws a string centred on a point, first in the background colour at offsets of up to one unit
 * around its final spot to form an outline, then once in the foreground colour on top.
 */
namespace TrackPLAN.BusinessComponents.Helpers
{
    using System.Drawing;

    /// <summary>
    /// Helps in drawing commonly used geometry.
    /// </summary>
    internal class DrawHelper
    {
        #region Methods

        public static void DrawCenteredText(Graphics gfx, PointF center, string text, float height, FontStyle style, Color foreColor, Color backColor)
        {
            // World units make the height follow the Graphics transform rather than a fixed point
            // size.
            Font font = new Font("Arial", height, style, GraphicsUnit.World);
            SizeF textSize = gfx.MeasureString(text, font);

            // Upper-left corner of text making it centered
            center.X -= textSize.Width / 2;
            // The measured box is moved back by half its size, so a 40x10 box centred at (100,50)
            // is drawn from (80,45).
            center.Y -= textSize.Height / 2;

            // Draw geometry
            Brush backBrush = new SolidBrush(backColor);
            for (float i = (center.X - 1); i <= (center.X + 1); i += 1.0f)
            {
                for (float j = (center.Y - 1); j <= (center.Y + 1); j += 1.0f)
                {
                    gfx.DrawString(text, font, backBrush, i, j);
                }
            }

            Brush foreBrush = new SolidBrush(foreColor);
            // This is drawn last so it covers the middle of the outline.
            gfx.DrawString(text, font, foreBrush, center.X, center.Y);

            foreBrush.Dispose();
            backBrush.Dispose();
            font.Dispose();
        }

        #endregion
    }
}
