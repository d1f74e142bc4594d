/*
 * Shows the current module's layers in a checkbox list and lets the user add, edit, delete,
 * reorder and relocate them through a toolbar and dialogs. Setting Module rebuilds the list and
 * enables the toolbar only while a module is present. Each list item keeps its Layer in Tag, and
 * the handlers read it back through GetSelectedLayer before changing the module, then rebuild the
 * list or ask ModuleFacade to redraw. Selecting a row makes that layer the module's default layer,
 * and the close button raises LayersClose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TrackPLAN.BusinessComponents;
using TrackPLAN.BusinessComponents.Helpers;
using TrackPLAN.BusinessComponents.Layers;
using ModuleBusComp = TrackPLAN.BusinessComponents.Layout.ModuleBusComp;
using TrackPLAN.BusinessComponents.Track;
using static TrackPLAN.General;
using TrackPLAN.Resources;
using TrackPLAN.UserInterface.Forms;

namespace TrackPLAN.UserInterface.UserControls.Tools
{
  class LayersControl : UserControl
  {
    #region Constants

    const string MainFormName = "MainForm";
    /// <summary>
    /// Keys looked up under the MainForm section through InterfaceHelper.GetString; the delete
    /// messages are format strings that receive the layer name as their first argument.
    /// </summary>
    const string DeleteEmptyLayerConfirmation = "delete_empty_layer_confirmation";
    const string DeleteUsedLayerConfirmation = "delete_used_layer_confirmation";
    const string DeleteLastLayerRefused = "delete_last_layer_refused";

    #endregion

    #region Fields

    ModuleBusComp _module;

    IContainer components;
    Button btnClose;
    TableLayoutPanel tlpLayers;
    TableLayoutPanel tlpLayersTitle;
    Label lblLayersTitle;
    ToolStrip tlsLayers;
    ToolStripButton btnAddLayer;
    ToolStripButton btnEditLayer;
    ToolStripButton btnDeleteLayer;
    ToolStripSeparator toolStripSeparator1;
    ToolStripButton btnRaiseLayer;
    ToolStripButton btnLowerLayer;
    ListView lsvLayers;
    ToolStripSeparator toolStripSeparator2;
    ToolStripDropDownButton btnMenu;
    ToolStripMenuItem mnuRelocate;

    #endregion

    #region Events

    public event EventHandler LayersClose;

    #endregion

    #region Properties

    /// <summary>
    /// Setting null clears the list and disables the toolbar, which also starts disabled in
    /// InitializeComponent, so no toolbar handler runs without a module.
    /// </summary>
    public ModuleBusComp Module
    {
      get => _module;

      set
      {
        _module = value;
        Populate();

        // Disable the controls if there is no module
        tlsLayers.Enabled = _module != null;
      }
    }

    #endregion

    #region LayerControl Constructor

    public LayersControl()
    {
      InitializeComponent();
      btnClose.Image = SR.Close;
    }

    #endregion

    #region LayerControl event handlers

    /// <summary>
    /// The title strip takes the active caption colour while focus is inside the control and goes
    /// back to ControlDark on Leave.
    /// </summary>
    void LayersControl_Enter(object sender, EventArgs e)
    {
      tlpLayersTitle.BackColor = SystemColors.ActiveCaption;
    }

    void LayersControl_Leave(object sender, EventArgs e)
    {
      tlpLayersTitle.BackColor = SystemColors.ControlDark;
    }

    #endregion

    #region btnClose event handlers

    void btnClose_Click(object sender, EventArgs e)
    {
      if (LayersClose != null)
        LayersClose(this, e);
    }

    #endregion

    #region ToolStrip event handlers

    /// <summary>
    /// The new layer is added to the module's layers and the rebuilt list selects it.
    /// </summary>
    void btnAddLayer_Click(object sender, EventArgs e)
    {
      var dlg = new LayerDialog();

      if (dlg.ShowDialog(this) == DialogResult.OK)
      {
        var layer = new Layer(dlg.LayerName, dlg.LanesColor, dlg.TrackColor, dlg.LabelColor);
        _module.Layers.AddLayer(layer);
        Populate(layer);
      }
    }

    void btnEditLayer_Click(object sender, EventArgs e)
    {
      if (GetSelectedLayer(out Layer layer))
      {
        var dlg = new LayerDialog();
        dlg.LayerName = layer.Name;
        dlg.LanesColor = layer.LanesColor;
        dlg.TrackColor = layer.TrackColor;
        dlg.LabelColor = layer.LabelColor;

        if (dlg.ShowDialog(this) == DialogResult.OK)
        {
          layer.Modify(dlg.LayerName, dlg.LanesColor, dlg.TrackColor, dlg.LabelColor);
          Populate(layer);
        }
      }
    }

    /// <summary>
    /// Deletion is refused while the list holds a single item; Populate adds one item per layer, so
    /// the module always keeps at least one layer. The confirmation text depends on whether any
    /// track still uses the layer.
    /// </summary>
    void btnDeleteLayer_Click(object sender, EventArgs e)
    {
      if (GetSelectedLayer(out Layer layer))
      {
        if (lsvLayers.Items.Count > 1)
        {
          bool used = false;

          foreach (TrackBusComp track in _module.Tracks)
          {
            if (track.Layer == layer)
            {
              used = true;
              break;
            }
          }

          string message;

          if (used)
            message = InterfaceHelper.GetString(MainFormName, DeleteUsedLayerConfirmation);
          else
            message = InterfaceHelper.GetString(MainFormName, DeleteEmptyLayerConfirmation);

          message = string.Format(message, layer.Name);

          // Confirmation
          if (MessageBox.Show(this, message, "TrackPLAN", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
          {
            // The layer's tracks are unselected before the layer is deleted, and SelectionChanged
            // runs afterwards. Whatever DeleteLayer returns at the current zoom level is passed to
            // Invalidate.
            ModuleFacade.UnSelectLayerTracks(layer);
            ModuleFacade.Invalidate(_module.DeleteLayer(ModuleFacade.ZoomLevel, layer));
            ModuleFacade.SelectionChanged();
            Populate();
          }
        }
        else
        {
          string message = InterfaceHelper.GetString(MainFormName, DeleteLastLayerRefused);
          message = string.Format(message, layer.Name);
          MessageBox.Show(this, message, "TrackPLAN", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
      }
    }

    void btnRaiseLayer_Click(object sender, EventArgs e)
    {
      // The module is marked modified and redrawn only when MoveUpper reports success; otherwise
      // nothing changes.
      if (GetSelectedLayer(out Layer layer) && _module.Layers.MoveUpper(layer))
      {
        _module.SetModified();
        Populate(layer);
        ModuleFacade.Invalidate();
      }
    }

    void btnLowerLayer_Click(object sender, EventArgs e)
    {
      if (GetSelectedLayer(out Layer layer) && _module.Layers.MoveLower(layer))
      {
        _module.SetModified();
        Populate(layer);
        ModuleFacade.Invalidate();
      }
    }

    #endregion

    #region Menu event handlers

    void mnuRelocate_Click(object sender, EventArgs e)
    {
      if (GetSelectedLayer(out Layer layer))
      {
        var dlg = new LayerRelocateDialog();

        if (dlg.ShowDialog(this) == DialogResult.OK)
        {
          // The dialog's value is passed to RelocateLayer as a float. The list is not rebuilt
          // because names and order stay the same.
          _module.RelocateLayer(layer, (float)dlg.Value);
          _module.SetModified();
          ModuleFacade.Invalidate();
        }
      }
    }

    #endregion

    #region lsvLayers event handlers

    /// <summary>
    /// Hiding a layer also unselects its tracks, so tracks that are no longer drawn do not stay
    /// selected.
    /// </summary>
    void lsvLayers_ItemChecked(object sender, ItemCheckedEventArgs e)
    {
      Layer layer = (Layer)e.Item.Tag;
      layer.Visible = e.Item.Checked;
      if (!layer.Visible)
        ModuleFacade.UnSelectLayerTracks(layer);

      ModuleFacade.Invalidate();
    }

    /// <summary>
    /// Clearing the selection leaves the previous default layer in place.
    /// </summary>
    void lsvLayers_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (GetSelectedLayer(out Layer layer))
        _module.Layers.DefaultLayer = layer;
    }

    #endregion

    #region Methods

    void Populate()
    {
      Populate(null);
    }

    /// <summary>
    /// Rebuilds the list from scratch and reselects selectedLayer by reference; null selects
    /// nothing. Layout is suspended while the items are replaced.
    /// </summary>
    void Populate(Layer selectedLayer)
    {
      lsvLayers.SuspendLayout();
      lsvLayers.Items.Clear();

      if (_module != null)
      {
        foreach (Layer layer in _module.Layers)
        {
          var item = new ListViewItem(layer.Name);
          item.Tag = layer;
          item.Checked = layer.Visible;
          lsvLayers.Items.Add(item);

          if (selectedLayer != null && selectedLayer == layer)
            item.Selected = true;
        }
      }

      lsvLayers.ResumeLayout();
    }

    /// <summary>
    /// Returns the first selected item only; MultiSelect is false, so there is at most one. On
    /// false, layer is null.
    /// </summary>
    bool GetSelectedLayer(out Layer layer)
    {
      if (lsvLayers.SelectedItems.Count > 0)
      {
        ListViewItem item = lsvLayers.SelectedItems[0];
        layer = (Layer)item.Tag;
        return true;
      }
      layer = null;
      return false;
    }

    #endregion

    #region Component Designer generated code

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();

      base.Dispose(disposing);
    }

    /// <summary>
    /// The outer table has an 18-pixel title row, a 24-pixel toolbar row and a list row that fills
    /// the rest. The list shows checkboxes and keeps its selection visible when focus leaves.
    /// </summary>
    void InitializeComponent()
    {
      var resources = new ComponentResourceManager(typeof(LayersControl));
      btnClose = new Button();
      tlpLayers = new TableLayoutPanel();
      tlpLayersTitle = new TableLayoutPanel();
      lblLayersTitle = new Label();
      tlsLayers = new ToolStrip();
      btnAddLayer = new ToolStripButton();
      btnEditLayer = new ToolStripButton();
      btnDeleteLayer = new ToolStripButton();
      toolStripSeparator1 = new ToolStripSeparator();
      btnRaiseLayer = new ToolStripButton();
      btnLowerLayer = new ToolStripButton();
      toolStripSeparator2 = new ToolStripSeparator();
      btnMenu = new ToolStripDropDownButton();
      mnuRelocate = new ToolStripMenuItem();
      lsvLayers = new ListView();
      tlpLayers.SuspendLayout();
      tlpLayersTitle.SuspendLayout();
      tlsLayers.SuspendLayout();
      SuspendLayout();
      //
      // btnClose
      //
      btnClose.Anchor = AnchorStyles.None;
      btnClose.AutoSize = true;
      btnClose.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      btnClose.FlatAppearance.BorderSize = 0;
      btnClose.FlatAppearance.MouseDownBackColor = SystemColors.ButtonFace;
      btnClose.FlatAppearance.MouseOverBackColor = SystemColors.ButtonFace;
      btnClose.FlatStyle = FlatStyle.Flat;
      btnClose.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
      btnClose.ImageAlign = ContentAlignment.TopCenter;
      btnClose.Location = new Point(194, 3);
      btnClose.Margin = new Padding(1);
      btnClose.Name = "btnClose";
      btnClose.Padding = new Padding(0, 0, 2, 6);
      btnClose.Size = new Size(8, 12);
      btnClose.TabIndex = 2;
      btnClose.UseVisualStyleBackColor = true;
      btnClose.Click += new EventHandler(btnClose_Click);
      //
      // tlpLayers
      //
      tlpLayers.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
      tlpLayers.ColumnCount = 1;
      tlpLayers.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tlpLayers.Controls.Add(tlpLayersTitle, 0, 0);
      tlpLayers.Controls.Add(tlsLayers, 0, 1);
      tlpLayers.Controls.Add(lsvLayers, 0, 2);
      tlpLayers.Dock = DockStyle.Fill;
      tlpLayers.Location = new Point(0, 0);
      tlpLayers.Name = "tlpLayers";
      tlpLayers.RowCount = 3;
      tlpLayers.RowStyles.Add(new RowStyle(SizeType.Absolute, 18F));
      tlpLayers.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
      tlpLayers.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      tlpLayers.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      tlpLayers.Size = new Size(205, 265);
      tlpLayers.TabIndex = 6;
      //
      // tlpLayersTitle
      //
      tlpLayersTitle.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      tlpLayersTitle.BackColor = SystemColors.ControlDark;
      tlpLayersTitle.ColumnCount = 2;
      tlpLayersTitle.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tlpLayersTitle.ColumnStyles.Add(new ColumnStyle());
      tlpLayersTitle.Controls.Add(btnClose, 1, 0);
      tlpLayersTitle.Controls.Add(lblLayersTitle, 0, 0);
      tlpLayersTitle.Location = new Point(1, 1);
      tlpLayersTitle.Margin = new Padding(0);
      tlpLayersTitle.Name = "tlpLayersTitle";
      tlpLayersTitle.RowCount = 1;
      tlpLayersTitle.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      tlpLayersTitle.RowStyles.Add(new RowStyle(SizeType.Absolute, 18F));
      tlpLayersTitle.Size = new Size(203, 18);
      tlpLayersTitle.TabIndex = 5;
      //
      // lblLayersTitle
      //
      lblLayersTitle.Anchor = AnchorStyles.Left;
      lblLayersTitle.AutoEllipsis = true;
      lblLayersTitle.AutoSize = true;
      lblLayersTitle.Location = new Point(3, 2);
      lblLayersTitle.Name = "lblLayersTitle";
      lblLayersTitle.Size = new Size(68, 13);
      lblLayersTitle.TabIndex = 0;
      lblLayersTitle.Text = "lblLayersTitle";
      //
      // tlsLayers
      //
      tlsLayers.Anchor = AnchorStyles.Left | AnchorStyles.Right;
      tlsLayers.Dock = DockStyle.None;
      tlsLayers.Enabled = false;
      tlsLayers.GripStyle = ToolStripGripStyle.Hidden;
      tlsLayers.Items.AddRange(new ToolStripItem[] { btnAddLayer, btnEditLayer, btnDeleteLayer, toolStripSeparator1, btnRaiseLayer, btnLowerLayer, toolStripSeparator2, btnMenu });
      tlsLayers.Location = new Point(4, 20);
      tlsLayers.Margin = new Padding(3, 0, 3, 0);
      tlsLayers.Name = "tlsLayers";
      tlsLayers.RenderMode = ToolStripRenderMode.System;
      tlsLayers.Size = new Size(197, 24);
      tlsLayers.TabIndex = 8;
      //
      // btnAddLayer
      //
      btnAddLayer.DisplayStyle = ToolStripItemDisplayStyle.Image;
      btnAddLayer.Image = (Image)resources.GetObject("btnAddLayer.Image");
      btnAddLayer.ImageTransparentColor = Color.Magenta;
      btnAddLayer.Name = "btnAddLayer";
      btnAddLayer.Size = new Size(23, 21);
      btnAddLayer.Click += new EventHandler(btnAddLayer_Click);
      //
      // btnEditLayer
      //
      btnEditLayer.DisplayStyle = ToolStripItemDisplayStyle.Image;
      btnEditLayer.Image = (Image)resources.GetObject("btnEditLayer.Image");
      btnEditLayer.ImageTransparentColor = Color.Magenta;
      btnEditLayer.Name = "btnEditLayer";
      btnEditLayer.Size = new Size(23, 21);
      btnEditLayer.Click += new EventHandler(btnEditLayer_Click);
      //
      // btnDeleteLayer
      //
      btnDeleteLayer.DisplayStyle = ToolStripItemDisplayStyle.Image;
      btnDeleteLayer.Image = (Image)resources.GetObject("btnDeleteLayer.Image");
      btnDeleteLayer.ImageTransparentColor = Color.Magenta;
      btnDeleteLayer.Name = "btnDeleteLayer";
      btnDeleteLayer.Size = new Size(23, 21);
      btnDeleteLayer.Click += new EventHandler(btnDeleteLayer_Click);
      //
      // toolStripSeparator1
      //
      toolStripSeparator1.Name = "toolStripSeparator1";
      toolStripSeparator1.Size = new Size(6, 24);
      //
      // btnRaiseLayer
      //
      btnRaiseLayer.DisplayStyle = ToolStripItemDisplayStyle.Image;
      btnRaiseLayer.Image = (Image)resources.GetObject("btnRaiseLayer.Image");
      btnRaiseLayer.ImageTransparentColor = Color.Magenta;
      btnRaiseLayer.Name = "btnRaiseLayer";
      btnRaiseLayer.Size = new Size(23, 21);
      btnRaiseLayer.Click += new EventHandler(btnRaiseLayer_Click);
      //
      // btnLowerLayer
      //
      btnLowerLayer.DisplayStyle = ToolStripItemDisplayStyle.Image;
      btnLowerLayer.Image = (Image)resources.GetObject("btnLowerLayer.Image");
      btnLowerLayer.ImageTransparentColor = Color.Magenta;
      btnLowerLayer.Name = "btnLowerLayer";
      btnLowerLayer.Size = new Size(23, 21);
      btnLowerLayer.Click += new EventHandler(btnLowerLayer_Click);
      //
      // toolStripSeparator2
      //
      toolStripSeparator2.Name = "toolStripSeparator2";
      toolStripSeparator2.Size = new Size(6, 24);
      //
      // btnMenu
      //
      btnMenu.DisplayStyle = ToolStripItemDisplayStyle.None;
      btnMenu.DropDownItems.AddRange(new ToolStripItem[] { mnuRelocate });
      btnMenu.Image = (Image)resources.GetObject("btnMenu.Image");
      btnMenu.ImageTransparentColor = Color.Magenta;
      btnMenu.Name = "btnMenu";
      btnMenu.Size = new Size(13, 21);
      //
      // mnuRelocate
      //
      mnuRelocate.Name = "mnuRelocate";
      mnuRelocate.Size = new Size(152, 22);
      mnuRelocate.Text = "mnuRelocate";
      mnuRelocate.Click += new EventHandler(mnuRelocate_Click);
      //
      // lsvLayers
      //
      lsvLayers.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      lsvLayers.CheckBoxes = true;
      lsvLayers.FullRowSelect = true;
      lsvLayers.HeaderStyle = ColumnHeaderStyle.None;
      lsvLayers.HideSelection = false;
      lsvLayers.Location = new Point(4, 48);
      lsvLayers.MultiSelect = false;
      lsvLayers.Name = "lsvLayers";
      lsvLayers.Size = new Size(197, 213);
      lsvLayers.TabIndex = 9;
      lsvLayers.UseCompatibleStateImageBehavior = false;
      lsvLayers.View = View.List;
      lsvLayers.ItemChecked += new ItemCheckedEventHandler(lsvLayers_ItemChecked);
      lsvLayers.SelectedIndexChanged += new EventHandler(lsvLayers_SelectedIndexChanged);
      //
      // LayersControl
      //
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(tlpLayers);
      Name = "LayersControl";
      Size = new Size(205, 265);
      Enter += new EventHandler(LayersControl_Enter);
      Leave += new EventHandler(LayersControl_Leave);
      tlpLayers.ResumeLayout(false);
      tlpLayers.PerformLayout();
      tlpLayersTitle.ResumeLayout(false);
      tlpLayersTitle.PerformLayout();
      tlsLayers.ResumeLayout(false);
      tlsLayers.PerformLayout();
      ResumeLayout(false);
    }

    #endregion
  }
}
