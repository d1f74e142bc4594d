using System.Collections.Generic;
using System.Windows.Forms;
using TrackPLAN.DataAccess.Catalog;

namespace TrackPLAN.BusinessComponents.Catalog
{
  /// <summary>
  /// Composant métier du catalogue des pièces de voie.
  /// </summary>
  internal class CatalogListBusComp : List<CatalogBusComp>
  {
    /// <summary>
    /// Charge les catalogues de pièces de voie.
    /// </summary>
    /// <param name="path">Chemin d'accès aux fichiers de catalogues (*.tpp).</param>
    /// <returns>Catalogue des pièces de voie.</returns>
    public static CatalogListBusComp LoadCatalogs (string path)
    {
      // Loading is delegated entirely to the data layer, which builds the list itself.
      return CatalogDal.LoadCatalogs (path); 
    }

    /// <summary>
    /// Charge les items à afficher dans la barre d'outils.
    /// </summary>
    /// <param name="groups">Collection des groupes.</param>
    /// <param name="items">Collection des items.</param>
    public void Populate (ListViewGroupCollection groups, ListView.ListViewItemCollection items)
    {
      // Fills the list view groups and items from the loaded catalogues; call after LoadCatalogs.
      CatalogDal.PopulateCatalogs (this, groups, items);
    }
  }
}
