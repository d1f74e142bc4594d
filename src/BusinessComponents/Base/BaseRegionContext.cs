using TrackPLAN.BusinessComponents.Catalog;

namespace TrackPLAN.BusinessComponents.Base
{
  /// <summary>
  /// Global context used for computing graphical regions.
  /// </summary>
  internal class BaseRegionContext
  {
    #region Members
    protected BasePoint _refPoint;
    protected CatalogProfile _catalog;
    protected float _zoomLevel;
    #endregion

    #region Properties
    /// <summary>
    /// Point de référence.
    /// </summary>
    public BasePoint RefPoint
    {
      get { return _refPoint; }
      // Stores a clone so later changes to the caller's point do not move this context.
      set { _refPoint = value.Clone (); }
    }
    /// <summary>
    /// Catalog in which element is stored.
    /// </summary>
    public CatalogProfile Catalog
    {
      get { return _catalog; }
    }

    /// <summary>
    /// Zoom level.
    /// </summary>
    public float ZoomLevel
    {
      get { return _zoomLevel; }
    }
    #endregion

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="refPoint">Point de référence.</param>
    /// <param name="zoomLevel">Zoom level.</param>
    public BaseRegionContext (BasePoint refPoint, CatalogProfile catalog, float zoomLevel)
    {
      // Cloned for the same reason; a null reference point throws here.
      _refPoint = refPoint.Clone ();
      _catalog = catalog;
      _zoomLevel = zoomLevel;
    }

    /// <summary>
    /// Zoom a value.
    /// </summary>
    /// <param name="value">Value to zoom.</param>
    /// <returns>Zoomed value.</returns>
    public float Zoom (float value)
    {
      return value * _zoomLevel;
    }

    /// <summary>
    /// Zoom a value.
    /// </summary>
    /// <param name="value">Value to zoom.</param>
    /// <returns>Zoomed value.</returns>
    public float Zoom (int value)
    {
      return value * _zoomLevel;
    }
    
    /// <summary>
    /// Equality with another region context.
    /// </summary>
    /// <param name="context">Region context.</param>
    /// <returns>Identity.</returns>
    public bool Equals (BaseRegionContext context)
    {
      // Catalogues are compared by Reference, not by identity; zoom levels must match exactly as
      // floats.
      return _refPoint.Equals (context.RefPoint) && _catalog.Reference == context.Catalog.Reference && _zoomLevel == context.ZoomLevel;
    }
  }
}
