using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TrackPLAN.BusinessComponents.Helpers {
    /// <summary>Helper allowing to increment a Region instance</summary>
    internal class RegionHelper {
        /// <summary>Internal region</summary>
        private Region _region;

        /// <summary>Gets internal region</summary>
        public Region Region { get { return this._region; } }
        /// <summary>Gets if internal region is empty</summary>
        public bool IsEmpty { get { return this._region == null; } }

        /// <summary>Performs union with GraphicsPath</summary>
        /// <param name="path">GraphicsPath to union to internal region</param>
        public void Union(GraphicsPath path) {
            // The region is created lazily, so null means nothing has been accumulated yet.
            // IsEmpty tests for null, not for an empty area.
            if (this._region == null) {
                this._region = new Region(path);
            }
            else {
                this._region.Union(path);
            }
        }
        /// <summary>Performs union with Rectangle</summary>
        /// <param name="rect">Rect to union to internal region</param>
        public void Union(Rectangle rect) {
            if (this._region == null) {
                this._region = new Region(rect);
            }
            else {
                this._region.Union(rect);
            }
        }
        /// <summary>Performs union with RectangleF</summary>
        /// <param name="rect">Rect to union to internal region</param>
        public void Union(RectangleF rect) {
            if (this._region == null) {
                this._region = new Region(rect);
            }
            else {
                this._region.Union(rect);
            }
        }
        /// <summary>Performs union with Region</summary>
        /// <param name="region">Region to union to internal region</param>
        public void Union(Region region) {
            if (this._region == null) {
                // The first region is adopted, not copied. Later unions change the caller's
                // object, and Clear releases it.
                this._region = region;
            }
            else {
                this._region.Union(region);
            }
        }
        /// <summary>Releases region and affect null Region to internal region</summary>
        public void Clear() {
            // Before any Union there is no region to release.
            if (this._region != null) {
                this._region.Dispose();
            }
            this._region = null;
        }

        /// <summary>Gets a Region object corresponding to text printed with provided parameters</summary>
        /// <param name="center">Center of the text</param>
        /// <param name="text">Text to be used for computation</param>
        /// <param name="height">Text height</param>
        /// <param name="style">Text style (bold, etc.)</param>
        public static Region GetTextRegion(PointF center, string text, float height, FontStyle style) {
            // Approximation of the text size
            SizeF size;
            // World units make height the same scale as the drawing coordinates.
            // The screen device context lets text be measured without any control.
            using (Font font = new Font("Arial", height, style, GraphicsUnit.World))
            using (var graphics = Graphics.FromHwnd(IntPtr.Zero)) {
                size = graphics.MeasureString(text, font);
            }
            // Define a centered region around text position
            center.X = center.X - size.Width/2;
            // Example: a center of (100,50) and a size of 40x12 give a top-left of (80,44). Adding
            // the 1-unit margin gives the rectangle (79,43,42,14).
            center.Y = center.Y - size.Height/2;
            return new Region(new RectangleF(center.X - 1, center.Y - 1, size.Width + 2, size.Height + 2));
        }
    }
}
