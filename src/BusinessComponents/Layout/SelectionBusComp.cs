namespace TrackPLAN.BusinessComponents.Layout
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    /// <summary>
    /// Provides functions for a selection rectangle.
    /// </summary>
    internal class SelectionBusComp
    {
        private Point _start;
        private Point _end;

        /// <summary>
        /// Gets the selection rectangle.
        /// </summary>
        /// <value>The selection.</value>
        public Rectangle SelectionRect
        {
            get
            {
                // The top-left corner is the smaller coordinate, so a drag in any direction gives
                // a non-negative size. Example: start (50,40) and end (20,10) give (20,10,30,30).
                int x = Math.Min(_start.X, _end.X);
                int y = Math.Min(_start.Y, _end.Y);
                return new Rectangle(x, y, Width, Height);
            }
        }

        /// <summary>
        /// Gets the clip rectangle.
        /// </summary>
        /// <value>The selection.</value>
        public Rectangle ClipRect
        {
            get
            {
                Rectangle clipRect = SelectionRect;
                // Grown by 10 on each side, so (20,10,30,30) becomes (10,0,50,50) and the
                // invalidated area covers the dotted outline.
                clipRect.X = clipRect.X - 10;
                clipRect.Y = clipRect.Y - 10;
                clipRect.Width = clipRect.Width + 20;
                clipRect.Height = clipRect.Height + 20;
                return clipRect;
            }
        }

        /// <summary>
        /// Gets the inside direction.
        /// </summary>
        /// <value>True if inside direction.</value>
        public bool Inside
        {
            // True only for left-to-right drags. Equal X counts as false.
            get { return _end.X > _start.X; }
        }

        /// <summary>
        /// Gets the selection width.
        /// </summary>
        /// <value>The width.</value>
        public int Width
        {
            get { return Math.Abs(_end.X - _start.X); }
        }

        /// <summary>
        /// Gets the selection height.
        /// </summary>
        /// <value>The height.</value>
        public int Height
        {
            get { return Math.Abs(_end.Y - _start.Y); }
        }

        /// <summary>
        /// Starts the selection with the specified location.
        /// </summary>
        /// <param name="location">The location.</param>
        public void Start(Point location)
        {
            _start = location;
            // The end equals the start, so a new selection has zero size until Select moves it.
            _end = new Point(location.X, location.Y);
        }

        /// <summary>
        /// Selects an area with the next and current positions.
        /// </summary>
        /// <param name="location">The location.</param>
        public void Select(Point location)
        {
            _end = location;
        }

        /// <summary>
        /// Draws the selection with the specified graph context.
        /// </summary>
        /// <param name="gfx">The graph context.</param>
        public void Draw(Graphics gfx)
        {
            Rectangle selectionRect = SelectionRect;
            // A width of zero draws a one-pixel line whatever the graphics transform.
            Pen blackDotted = new Pen(Color.Black, 0);
            blackDotted.DashStyle = DashStyle.Dot;
            gfx.DrawRectangle(blackDotted, selectionRect);
            blackDotted.Dispose();
        }
    }
}
