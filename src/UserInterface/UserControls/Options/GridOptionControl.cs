/*
 * Option page bound directly to the application's grid settings. LoadData ignores its argument and
 * copies the active flag, line spacing and colour into the controls, and SaveData writes them
 * back; the colour button changes only the preview panel until then.
 */
using System;
using System.Windows.Forms;
using TrackPLAN.ApplicationFramework.Interface;
using TrackPLAN.BusinessComponents.Helpers;

namespace TrackPLAN.UserInterface.UserControls.Options
{
  internal partial class GridOptionControl : UserControl, IOptionControl
  {
    public GridOptionControl()
    {
      InitializeComponent();
      InterfaceHelper.InitializeFormInterface(this);
    }

    #region IOptionControl Members

    void IOptionControl.LoadData(object data)
    {
      chkGridActive.Checked = Properties.Settings.Default.GridActive;
      // A stored spacing outside the spin box's 10 to 1000 range makes this assignment throw.
      updLineSpacing.Value = Properties.Settings.Default.GridLineSpacing;
      pnlLineColor.BackColor = Properties.Settings.Default.GridLineColor;
    }

    bool IOptionControl.CheckData()
    {
      return true;
    }

    void IOptionControl.SaveData()
    {
      Properties.Settings.Default.GridActive = chkGridActive.Checked;
      Properties.Settings.Default.GridLineSpacing = (int)updLineSpacing.Value;
      Properties.Settings.Default.GridLineColor = pnlLineColor.BackColor;
    }

    #endregion

    private void btnLineColor_Click(object sender, EventArgs e)
    {
      // Seeding the picker with the panel colour lets the user start from the current value.
      dlgColor.Color = pnlLineColor.BackColor;
      if (dlgColor.ShowDialog(this) == DialogResult.OK)
        pnlLineColor.BackColor = dlgColor.Color;
    }
  }
}
