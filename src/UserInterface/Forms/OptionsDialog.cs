using System;
using System.Windows.Forms;

using TrackPLAN.ApplicationFramework.Interface;
using TrackPLAN.BusinessComponents.Helpers;

namespace TrackPLAN.UserInterface.Forms
{
  /// <summary>
  /// Hosts the option pages: general, grid and catalogues. OK saves every page once all pass their
  /// check; Cancel changes nothing.
  /// </summary>
  internal partial class OptionsDialog : Form
  {
    private IOptionControl[] _pages;

    public OptionsDialog()
    {
      InitializeComponent();
      InterfaceHelper.InitializeFormInterface(this);

      _pages = new IOptionControl[] { generalOptionControl, gridOptionControl, catalogsOptionControl };
      // The general and grid pages read the settings themselves; the catalogue page gets the
      // catalogues.
      _pages[0].LoadData(null);
      _pages[1].LoadData(null);
      _pages[2].LoadData(General.Catalogs);
    }

    private void btnOk_Click(object sender, EventArgs e)
    {
      foreach (IOptionControl page in _pages)
      {
        if (!page.CheckData())
        {
          return;
        }
      }

      foreach (IOptionControl page in _pages)
      {
        page.SaveData();
      }
      DialogResult = DialogResult.OK;
    }
  }
}
