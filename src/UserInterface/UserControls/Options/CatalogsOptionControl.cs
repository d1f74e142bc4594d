/*
 * Option page listing catalogs as checkboxes. LoadData must run first and adds each catalog ticked
 * according to its Active flag; SaveData then writes each tick back to that catalog's Active
 * property by position.
 */
using System.Windows.Forms;
using TrackPLAN.ApplicationFramework.Interface;
using TrackPLAN.BusinessComponents.Catalog;

namespace TrackPLAN.UserInterface.UserControls.Options
{
  internal partial class CatalogsOptionControl : UserControl, IOptionControl
  {
    private CatalogListBusComp _catalogs = null;

    public CatalogsOptionControl()
    {
      InitializeComponent();
    }

    #region IOptionControl Members

    void IOptionControl.LoadData(object data)
    {
      _catalogs = (CatalogListBusComp)data;
      Populate();
    }

    bool IOptionControl.CheckData()
    {
      return true;
    }

    void IOptionControl.SaveData()
    {
      for (int i = 0; i < clbCatalogs.Items.Count; i++)
      {
        var catalog = (CatalogBusComp)clbCatalogs.Items[i];
        catalog.Active = clbCatalogs.GetItemChecked(i);
      }
    }

    #endregion

    private void Populate()
    {
      // The items are the catalog objects themselves, shown by their Name, which is what lets
      // SaveData cast each one back.
      clbCatalogs.DisplayMember = "Name";
      _catalogs.ForEach(catalog => {
        clbCatalogs.Items.Add(catalog, catalog.Active);
      });
    }
  }
}
