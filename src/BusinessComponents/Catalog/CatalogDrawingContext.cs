using System.Drawing;
using TrackPLAN.BusinessComponents.Base;

namespace TrackPLAN.BusinessComponents.Catalog
{
  /// <summary>
  /// Drawing context dedicated to the tracks catalog dialog box.
  /// </summary>
  internal class CatalogDrawingContext : BaseDrawingContext
  {
    #region Members
    protected CatalogProfile _catalog;
    #endregion

    #region Properties
    /// <summary>
    /// Catalog in which the element is stored.
    /// </summary>
    public CatalogProfile Catalog
    {
      get { return _catalog; }
    }

    /// <summary>
    /// Region context associated to the current drawing context.
    /// </summary>
    public BaseRegionContext RegionContext
    {
      // Builds a new region context on each read, holding a clone of the current reference point.
      get { return new BaseRegionContext (_refPoint, _catalog, _zoomLevel); }
    }
    #endregion

    #region Constructors
    /// <summary>
    /// Constructeur.
    /// </summary>
    /// <param name="gfx">Surface de dessin.</param>
    /// <param name="zoomLevel">Niveau de zoom à appliquer.</param>
    /// <param name="catalog">Catalogue de pièces de voie.</param>
    public CatalogDrawingContext (Graphics gfx, float zoomLevel, CatalogProfile catalog) : base (gfx, zoomLevel)
    {
      // Each constructor only adds the catalogue to what the base drawing context stores.
      _catalog = catalog;
    }

    /// <summary>
    /// Constructeur.
    /// </summary>
    /// <param name="gfx">Surface de dessin.</param>
    /// <param name="zoomLevel">Niveau de zoom à appliquer.</param>
    /// <param name="refPoint">Point de référence du tracé.</param>
    /// <param name="catalog">Catalogue de pièces de voie.</param>
    public CatalogDrawingContext (Graphics gfx, float zoomLevel, BasePoint refPoint, CatalogProfile catalog) : base (gfx, zoomLevel, refPoint)
    {
      _catalog = catalog;
    }

    /// <summary>
    /// Constructeur.
    /// </summary>
    /// <param name="gfx">Surface de dessin.</param>
    /// <param name="zoomLevel">Niveau de zoom à appliquer.</param>
    /// <param name="refPoint">Point de référence du tracé.</param>
    /// <param name="pen">Crayon.</param>
    public CatalogDrawingContext (Graphics gfx, float zoomLevel, BasePoint refPoint, Pen pen, CatalogProfile catalog) : base (gfx, zoomLevel, refPoint, pen)
    {
      _catalog = catalog;
    }

    /// <summary>
    /// Constructeur.
    /// </summary>
    /// <param name="gfx">Surface de dessin.</param>
    /// <param name="zoomLevel">Niveau de zoom à appliquer.</param>
    /// <param name="pen">Crayon.</param>
    public CatalogDrawingContext (Graphics gfx, float zoomLevel, Pen pen, Brush brush, CatalogProfile catalog) : base (gfx, zoomLevel, pen, brush)
    {
      _catalog = catalog;
    }
    
    /// <summary>
    /// Constructeur.
    /// </summary>
    /// <param name="gfx">Surface de dessin.</param>
    /// <param name="zoomLevel">Niveau de zoom à appliquer.</param>
    /// <param name="pen">Crayon.</param>
    public CatalogDrawingContext (Graphics gfx, float zoomLevel, BasePoint refPoint, Pen pen, Brush brush, CatalogProfile catalog) : base (gfx, zoomLevel, refPoint, pen, brush)
    {
      _catalog = catalog;
    }

    #endregion
  }
}
