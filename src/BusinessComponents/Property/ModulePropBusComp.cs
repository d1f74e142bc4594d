/*
 * Shows a module's name, width and height as items in a property grid and writes edited values
 * back to the module.
 */
using System;
using System.Collections;
using System.ComponentModel;
using TrackPLAN.ApplicationFramework.EventArguments;
using TrackPLAN.BusinessComponents.Layout;

namespace TrackPLAN.BusinessComponents.Property
{
  /// <summary>
  /// Gère les propriétés d'un module.
  /// </summary>
  internal class ModulePropBusComp : PropertyBusComp
  {
    #region Codes des paramètres
    private const string InterfacePropertyBag = "module";
    private const string PropertyCodeName = "name";
    private const string PropertyCodeWidth = "width";
    private const string PropertyCodeHeight = "height";
    private const string PropertyCodeMagnet = "magnet";
    #endregion

    #region Members
    private ModuleBusComp _module;
    #endregion

    #region Constructeurs
    /// <summary>
    /// Constructeur.
    /// </summary>
    public ModulePropBusComp (ModuleBusComp module)
    {
      _module = module;
    }
    #endregion

    /// <summary>
    /// Collection de propriétés associée au module.
    /// </summary>
    /// <param name="attributes"></param>
    /// <returns>Collection des propriétés du module.</returns>
    protected override PropertyDescriptorCollection GetPropertiesCollection (Attribute[] attributes)
    {
      // Each item gets the current value as both its value and its default. ResetValue therefore
      // restores the value the module had when this collection was built.
      ArrayList properties = new ArrayList ();
      properties.Add (CreatePropertyItem (InterfacePropertyBag, PropertyCodeName, false, true, _module.Name.GetType (), _module.Name, _module.Name, 255));
      properties.Add (CreatePropertyItem (InterfacePropertyBag, PropertyCodeWidth, false, true, _module.Size.Width.GetType (), _module.Size.Width, _module.Size.Width, 0));
      properties.Add (CreatePropertyItem (InterfacePropertyBag, PropertyCodeHeight, false, true, _module.Size.Height.GetType (), _module.Size.Height, _module.Size.Height, 0));
      return new PropertyDescriptorCollection ((PropertyDescriptor[]) properties.ToArray (typeof (PropertyDescriptor)));
    }

    /// <summary>
    /// Matches property.Name against the codes. Names that match no code are ignored.
    /// </summary>
    protected override void PropertyValueChanged (PropertyItem property, AspectChangedEventArgs args)
    {
      switch (property.Name)
      {
        case PropertyCodeName:
          _module.Name = (string) property.Value;
          break;
        case PropertyCodeWidth:
          // Size is a struct, so a new Size replaces it and keeps the other dimension. The cast to
          // int relies on the item type taken from Size.Width.
          _module.Size = new System.Drawing.Size ((int) property.Value, _module.Size.Height);
          break;
        case PropertyCodeHeight:
          _module.Size = new System.Drawing.Size (_module.Size.Width, (int) property.Value);
          break;
      }
    }
  }
}
