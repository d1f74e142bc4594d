/*
 * Dialog for editing a grid's line spacing and colour; callers set LineSpacing and LineColor
 * before showing it and read them back afterwards, with the colour held as the preview panel's
 * background.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using TrackPLAN.BusinessComponents.Helpers;

namespace TrackPLAN.UserInterface.Forms
{
  internal partial class GridOptionsDialog : Form
  {
    public int LineSpacing
    {
      get { return (int)updLineSpacing.Value; }
      // The spin box accepts only 10 to 1000, so assigning a value outside that range throws.
      set { updLineSpacing.Value = value; }
    }
    
    public Color LineColor
    {
      get { return pnlLineColor.BackColor; }
      set { pnlLineColor.BackColor = value; }
    }
    
    public GridOptionsDialog()
    {
      InitializeComponent();
      InterfaceHelper.InitializeFormInterface(this);
            
      updLineSpacing.Focus();
    }

    private void btnChangeLineColor_Click(object sender, System.EventArgs e)
    {
      dlgColors.Color = pnlLineColor.BackColor;
      if (dlgColors.ShowDialog(this) == DialogResult.OK)
        pnlLineColor.BackColor = dlgColors.Color;
    }
  }
}
