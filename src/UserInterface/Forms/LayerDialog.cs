/*
 * Edits a layer's name and three colours, each held only in the BackColor of its swatch panel, so
 * the properties read and write those panels directly. The three colour buttons share one click
 * handler, which finds its swatch through the button's Tag set in InitializeComponent. The
 * constructor seeds the swatches from a new empty-named Layer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TrackPLAN.BusinessComponents.Helpers;
using TrackPLAN.BusinessComponents.Layers;

namespace TrackPLAN.UserInterface.Forms
{
  /// <summary>
  /// Edits a layer's name and its lanes, tracks and labels colours.
  /// </summary>
  internal partial class LayerDialog : Form
  {
    public string LayerName
    {
      get { return txtName.Text; }
      set { txtName.Text = value; }
    }

    public Color LanesColor
    {
      get { return pnlLanesColor.BackColor; }
      set { pnlLanesColor.BackColor = value; }
    }

    public Color TrackColor
    {
      get { return pnlTrackColor.BackColor; }
      set { pnlTrackColor.BackColor = value; }
    }

    public Color LabelColor
    {
      get { return pnlLabelColor.BackColor; }
      set { pnlLabelColor.BackColor = value; }
    }

    public LayerDialog()
    {
      InitializeComponent();
      InterfaceHelper.InitializeFormInterface(this);

      // A new layer starts with the colours of a default layer.
      Layer layer = new Layer(string.Empty);
      LanesColor = layer.LanesColor;
      TrackColor = layer.TrackColor;
      LabelColor = layer.LabelColor;
    }

    private void btnColor_Click(object sender, EventArgs e)
    {
      // Relies on each colour button's Tag holding its swatch Panel; a button wired here without
      // one would throw InvalidCastException.
      Panel panel = (Panel)((Button)sender).Tag;
      // The picker opens on the swatch's current colour, and Cancel leaves the swatch unchanged.
      dlgColor.Color = panel.BackColor;
      if (dlgColor.ShowDialog(this) == DialogResult.OK)
        panel.BackColor = dlgColor.Color;
    }
  }
}
