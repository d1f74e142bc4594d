/*
 * Holds Layer objects in an ordered list, where list position is the layer order. MoveUpper and
 * MoveLower change that order by removing a layer and reinserting it one slot away, and
 * DefaultLayer resolves its value lazily from the cached field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

namespace TrackPLAN.BusinessComponents.Layers
{
  class TrackLayers : ArrayList
  {
    #region Properties

    public Layer DefaultLayer
    {
      get
      {
        // Falls back to the first layer when none is set or the cached one has been removed; on an
        // empty list this index throws.
        if (_defaultLayer == null || !this.Contains(_defaultLayer))
          _defaultLayer = (Layer)this[0];

        // The loop does not stop at the first match, so a hidden default becomes the last visible
        // layer in list order; if no layer is visible, the hidden one is kept.
        if (!_defaultLayer.Visible)
          foreach (Layer layer in this)
          {
            if (layer.Visible)
              _defaultLayer = layer;
          }

        return _defaultLayer;
      }
      set
      {
        _defaultLayer = value;
      }
    }

    #endregion

    #region Constructor
    public TrackLayers()
    {
    }

    public TrackLayers(string defaultLayerName)
    {
      this.AddLayer(new Layer(defaultLayerName));
    }
    #endregion

    #region Public Methods

    public void AddLayer(Layer layer)
    {
      this.Add(layer);
    }

    public void RemoveLayer(Layer layer)
    {
      this.Remove(layer);
    }

    public bool MoveUpper(Layer layer)
    {
      int oldPosition = this.IndexOf(layer);
      int newPosition = oldPosition - 1;

      // For the layer at index 0, newPosition is -1, so the top layer stays where it is and false
      // is returned.
      if (newPosition > -1)
      {
        this.Remove(layer);
        this.Insert(newPosition, layer);
        return true;
      }
      else
        return false;
    }

    public bool MoveLower(Layer layer)
    {
      int oldPosition = this.IndexOf(layer);
      int newPosition = oldPosition + 1;

      if (newPosition < this.Count)
      {
        this.Remove(layer);
        this.Insert(newPosition, layer);
        return true;
      }
      else
        return false;
    }
    #endregion

    #region Variables

    private Layer _defaultLayer = null;

    #endregion
  }
}
