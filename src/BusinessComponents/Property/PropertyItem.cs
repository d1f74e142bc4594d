using System;
using System.ComponentModel;

namespace TrackPLAN.BusinessComponents.Property
{
  /// <summary>
  /// Propriété d'un élément.
  /// </summary>
  internal class PropertyItem : PropertyDescriptor
  {
    private string _name;
    private string _displayName;
    private string _category;
    private string _description;
    private bool _isReadOnly;
    private bool _visible;
    private Type _dataType;
    private object _value;
    private object _defaultValue;
    private long _maxLength;
    private object _editor;
    private TypeConverter _converter;
    #region Events
    public event EventHandler ValueChanged;
    #endregion

    #region Properties
    /// <summary>
    /// Valeur de la propriété.
    /// </summary>
    public object Value
    {
      get { return _value; }
      set { _value = value; }
    }

    /// <summary>
    /// Gets or sets le type de l'éditeur associé à la propriété.
    /// </summary>
    public object Editor
    {
      get { return _editor; }
      set { _editor = value; }
    }

    /// <summary>
    /// Gets or sets le convertisseur de type associé à la propriété.
    /// </summary>
    public TypeConverter TypeConverter
    {
      // Falls back to the descriptor converter, which in turn falls back to the base converter for
      // the data type.
      get { return _converter != null ? _converter : Converter; }
      set { _converter = value; }
    }

    /// <summary>
    /// Tag.
    /// </summary>
    public object Tag
    {
      get;
      set;
    }

    public override Type ComponentType
    {
      // No component type, because the value is held in this descriptor and not read from a
      // component.
      get { return null; }
    }

    public override bool IsReadOnly
    {
      get { return _isReadOnly; }
    }

    public override Type PropertyType
    {
      get { return _dataType; }
    }

    public override string Category
    {
      get { return _category; }
    }

    public override string Description
    {
      get { return _description; }
    }

    public override string DisplayName
    {
      get { return _displayName; }
    }

    public override string Name
    {
      get { return _name; }
    }

    public override TypeConverter Converter
    {
      get { return _converter != null ? _converter : base.Converter; }
    }
    #endregion

    #region Constructors
    /// <summary>
    /// Constructeur.
    /// </summary>
    /// <param name="name">Nom.</param>
    /// <param name="isReadOnly">Lecture seule.</param>
    public PropertyItem (string name, bool isReadOnly, bool visible, object value)
      : base (name, null)
    {
      _name = name;
      _displayName = name;
      _category = string.Empty;
      _description = name;
      _isReadOnly = isReadOnly;
      _visible = visible;
      // Throws on a null value, as the data type is taken from the value.
      _dataType = value.GetType();
      _value = value;
      _defaultValue = null;
      _maxLength = 0L;
    }

    /// <summary>
    /// Constructeur.
    /// </summary>
    /// <param name="name">Nom.</param>
    /// <param name="displayName">Nom d'affichage.</param>
    /// <param name="category">Catégorie.</param>
    /// <param name="description">Description.</param>
    /// <param name="isReadOnly">Lecture seule.</param>
    /// <param name="dataType">Type de donnée.</param>
    /// <param name="value">Valeur.</param>
    /// <param name="defaultValue">Valeur par défaut.</param>
    public PropertyItem (string name, string displayName, string category, string description, bool isReadOnly, bool visible, Type dataType, object value, object defaultValue, long maxLength)
      : base (name, null)
    {
      _name = name;
      _displayName = displayName;
      _category = category;
      _description = description;
      _isReadOnly = isReadOnly;
      _visible = visible;
      _dataType = dataType;
      _value = value;
      _defaultValue = defaultValue;
      _maxLength = maxLength;
    }
    #endregion

    #region Methods
    /// <summary>
    /// Autorise l'utilisateur à restaurer la valeur par défaut de la propriété.
    /// </summary>
    /// <param name="component">Element sélectionné.</param>
    /// <returns>Vrai si on peut restaurer la valeur par défaut, faux sinon.</returns>
    public override bool CanResetValue(object component)
    {
      // Reset is always offered; with no default value reset sets the value to null.
      return true;
    }
    
    /// <summary>
    /// Met à disposition l'éditeur.
    /// </summary>
    /// <param name="editorBaseType">Type de base de l'éditeur.</param>
    /// <returns>L'éditeur.</returns>
    public override object GetEditor(Type editorBaseType)
    {
      if (_editor != null)
      {
        return _editor;
      }
      else
      {
        return base.GetEditor(editorBaseType);
      }
    }
    
    /// <summary>
    /// Fournit la valeur de la propriété.
    /// </summary>
    /// <param name="component">Element sélectionné.</param>
    /// <returns>Valeur.</returns>
    public override object GetValue(object component)
    {
      // The component argument is ignored; the value lives in this descriptor.
      return _value;
    }

    /// <summary>
    /// Réinilialise la valeur de la propriété.
    /// </summary>
    /// <param name="component">Element sélectionné.</param>
    public override void ResetValue(object component)
    {
      // Set like an edited value, so ValueChanged takes the default to the track or selection.
      SetValue(component, _defaultValue);
    }

    /// <summary>
    /// Modifie la valeur de la propriété.
    /// </summary>
    /// <param name="component">Element sélectionné.</param>
    /// <param name="value">Valeur.</param>
    public override void SetValue(object component, object value)
    {
      // Throws if nothing has subscribed to ValueChanged, so subscribe before the grid can edit
      // the value.
      _value = value;
      // Propagation de l'événement :
      ValueChanged (this, EventArgs.Empty);
    }

    public override bool ShouldSerializeValue(object component)
    {
      // False so the grid never shows the value in bold as changed from its default.
      return false;
    }
    #endregion
  }
}
