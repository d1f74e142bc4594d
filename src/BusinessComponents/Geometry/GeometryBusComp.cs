namespace TrackPLAN.BusinessComponents.Geometry
{
    using System.Drawing;

    using TrackPLAN.BusinessComponents.Base;
    using TrackPLAN.BusinessComponents.Catalog;
    using TrackPLAN.BusinessComponents.Helpers;

    /// <summary>
    /// Defines a geometry business component.
    /// </summary>
    internal abstract class GeometryBusComp : BaseItemBusComp
    {
        #region Fields

        /// <summary>
        /// Foreground attribute.
        /// </summary>
        protected bool _isForeground;

        /// <summary>
        /// Border color attribute.
        /// </summary>
        protected Color _borderColor;

        /// <summary>
        /// Fill color attribute.
        /// </summary>
        protected Color _fillColor;

        /// <summary>
        /// Geometry elevation attribute.
        /// </summary>
        protected float _elevation;

        /// <summary>
        /// Geometry thickness attribute.
        /// </summary>
        protected float _thickness;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <c>GeometryBusinessComponent</c> class.
        /// </summary>
        protected GeometryBusComp()
        {
            // Defaults: black border, cyan fill, drawn in the foreground, at zero elevation and
            // thickness.
            _isForeground = true;
            _borderColor = Color.Black;
            _fillColor = Color.Cyan;
            _elevation = 0;
            _thickness = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <c>GeometryBusinessComponent</c> class.
        /// </summary>
        protected GeometryBusComp(float offsetX, float offsetY, float offsetAngle,
            bool isForeground, Color borderColor, Color fillColor, float elevation, float thickness)
            : base(offsetX, offsetY, offsetAngle)
        {
            _isForeground = isForeground;
            _borderColor = borderColor;
            _fillColor = fillColor;
            _elevation = elevation;
            _thickness = thickness;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating the foreground status of the geometry.
        /// </summary>
        public bool IsForeground
        {
            get { return _isForeground; }
            set { _isForeground = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating border color of the geometry.
        /// </summary>
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating fill color of the geometry.
        /// </summary>
        public Color FillColor
        {
            get { return _fillColor; }
            set { _fillColor = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating elevation of the geometry.
        /// </summary>
        public float Elevation
        {
            get { return _elevation; }
            set { _elevation = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating thickness of the geometry.
        /// </summary>
        public float Thickness
        {
            get { return _thickness; }
            set { _thickness = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Draws the foreground geometry.
        /// </summary>
        /// <param name="dwgContext">Drawing context</param>
        public override void DrawForeground(CatalogDrawingContext dwgContext)
        {
            // A geometry draws in exactly one pass: foreground when flagged, otherwise background,
            // so it is never drawn twice.
            if (_isForeground)
            {
                BaseDrawingContext localContext = GetLocalContext(dwgContext);
                DrawGeometry(localContext);
                localContext.Pen.Dispose();
                localContext.Brush.Dispose();
            }
        }

        /// <summary>
        /// Draws the background geometry.
        /// </summary>
        /// <param name="dwgContext">Drawing context</param>
        public override void DrawBackground(BaseDrawingContext dwgContext)
        {
            if (!_isForeground)
            {
                BaseDrawingContext localContext = GetLocalContext(dwgContext);
                DrawGeometry(localContext);
                localContext.Pen.Dispose();
                localContext.Brush.Dispose();
            }
        }

        /// <summary>
        /// Returns a string representation of an object.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Geometry(Offset=({0},{1},{2}))", _offsetX, _offsetY, _offsetAngle);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds a drawing context using the border and fill colors of the geometry.
        /// </summary>
        /// <param name="dwgContext">Drawing context</param>
        private BaseDrawingContext GetLocalContext(BaseDrawingContext dwgContext)
        {
            // The pen width is one unit passed through the context's zoom, so the border keeps a
            // constant width relative to the view; the original context's pen and brush are not
            // used.
            return new BaseDrawingContext(
                dwgContext.Gfx,
                dwgContext.ZoomLevel,
                dwgContext.RefPoint,
                new Pen(_borderColor, dwgContext.Zoom(1)),
                new SolidBrush(_fillColor));
        }

        #endregion

        #region Abstract Methods

        /// <summary>
        /// Clones a geometry bus comp.
        /// </summary>
        public abstract override BaseItemBusComp Clone();

        /// <summary>
        /// Returns the start point of the geometry bus comp.
        /// </summary>
        public abstract override BasePoint StartPoint(BasePoint origin);

        /// <summary>
        /// Returns the end point of the geometry bus comp.
        /// </summary>
        public abstract override BasePoint EndPoint(BasePoint origin);

        /// <summary>
        /// Returns the grip region of the geometry bus comp.
        /// </summary>
        public abstract override Region GetGripRegion(BaseRegionContext rgContext);

        /// <summary>
        /// Returns the draw region of the geometry bus comp.
        /// </summary>
        public abstract override Region GetDrawRegion(BaseRegionContext rgContext);

        /// <summary>
        /// Draws the geometry bus comp.
        /// </summary>
        protected abstract void DrawGeometry(BaseDrawingContext dwgContext);

        #endregion
    }
}
