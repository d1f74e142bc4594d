using System;
using System.ComponentModel;
using TrackPLAN.BusinessComponents.Helpers;

using TrackPLAN.ApplicationFramework.EventArguments;

namespace TrackPLAN.BusinessComponents.Property
{
    #region PropertyBusComp Class
    /// <summary>
    ///     Implementation of the business component for editing properties.
    /// </summary>
    internal abstract class PropertyBusComp : ICustomTypeDescriptor
    {
        #region Public Class Interface

        /// <summary>
        ///     Get a collection of items to be shown in the property editor.
        ///     Implemented in the child classes.
        /// </summary>
        /// <param name="attributes">attributes associated with the properties.</param>
        /// <returns>collection of items to be shown in the property editor.</returns>
        abstract protected PropertyDescriptorCollection GetPropertiesCollection(Attribute[] attributes);

        /// <summary>
        ///     Handler for changes in properties related actions.
        ///     Implemented in the child classes.
        /// </summary>
        /// <param name="property">the property associated with the action.</param>
        /// <param name="args">The args that provoked the event.</param>
        abstract protected void PropertyValueChanged(PropertyItem property, AspectChangedEventArgs args);

        /// <summary>
        ///     Delegate for change notification handlers.
        /// </summary>
        internal delegate void AspectChangedHandler(object sender, AspectChangedEventArgs e);

        /// <summary>
        ///     The user or some other change the contents of one of this controller item's
        ///     visible inteface elements.
        /// </summary>
        internal event AspectChangedHandler AspectChanged;

        /// <summary>
        ///     Raised before a property change is handled, so that the current zoom level
        ///     can be supplied in the event args.
        /// </summary>
        internal event AspectChangedHandler ZoomLevelNeeded;

        #endregion

        #region Public interface reusables

        /// <summary>
        ///     Yah, reinvent the wheel. Create a property item in the business component
        ///     component context, with bag (element) and property names, property dataType and
        ///     the value itself.
        /// </summary>
        /// <param name="bagName">The name of the UI property bag.</param>
        /// <param name="propertyName">The name of the property item in the bag.</param>
        /// <param name="isReadOnly">Is the property read on the UI?</param>
        /// <param name="visible">Is the property visible in the editor?</param>
        /// <param name="dataType">The property item's data type.</param>
        /// <param name="value">The value of the property.</param>
        /// <param name="defaultValue">The default value of the property.</param>
        /// <param name="maxLength">Maximum allowed length for text fields.</param>
        /// <returns></returns>
        protected PropertyItem CreatePropertyItem(string bagName, string propertyName,
                                                  bool isReadOnly, bool visible, 
                                                  Type dataType, object value, object defaultValue, 
                                                  long maxLength)
        {
            return CreatePropertyItem(bagName, propertyName, isReadOnly, visible,
                                      dataType, value, defaultValue, maxLength,
                                      null, null);
        }
        /// <summary>
        ///     Yah, reinvent the wheel. Create a property item in the business component
        ///     component context, with bag (element) and property names, property dataType and
        ///     the value itself.
        /// </summary>
        /// <param name="bagName">The name of the UI property bag.</param>
        /// <param name="propertyName">The name of the property item in the bag.</param>
        /// <param name="isReadOnly">Is the property read on the UI?</param>
        /// <param name="visible">Is the property visible in the editor?</param>
        /// <param name="dataType">The property item's data type.</param>
        /// <param name="value">The value of the property.</param>
        /// <param name="defaultValue">The default value of the property.</param>
        /// <param name="maxLength">Maximum allowed length for text fields.</param>
        /// <param name="editor">Proper type editor for the proeprty.</param>
        /// <returns></returns>
        protected PropertyItem CreatePropertyItem(string bagName, string propertyName,
                                                  bool isReadOnly, bool visible,
                                                  Type dataType, object value, object defaultValue,
                                                  long maxLength,
                                                  object editor)
        {
            return CreatePropertyItem(bagName, propertyName, isReadOnly, visible,
                                      dataType, value, defaultValue, maxLength,
                                      editor, null);
        }
        /// <summary>
        ///     Yah, reinvent the wheel. Create a property item in the business component
        ///     component context, with bag (element) and property names, property dataType and
        ///     the value itself.
        /// </summary>
        /// <param name="bagName">The name of the UI property bag.</param>
        /// <param name="propertyName">The name of the property item in the bag.</param>
        /// <param name="isReadOnly">Is the property read on the UI?</param>
        /// <param name="visible">Is the property visible in the editor?</param>
        /// <param name="dataType">The property item's data type.</param>
        /// <param name="value">The value of the property.</param>
        /// <param name="defaultValue">The default value of the property.</param>
        /// <param name="maxLength">Maximum allowed length for text fields.</param>
        /// <param name="editor">Proper type editor for the proeprty.</param>
        /// <param name="converter">Proper type converter for the proeprty.</param>
        /// <returns></returns>
        protected PropertyItem CreatePropertyItem(string bagName, string propertyName,
                                                  bool isReadOnly, bool visible,
                                                  Type dataType, object value, object defaultValue,
                                                  long maxLength,
                                                  object editor,
                                                  TypeConverter converter)
        {
            // Display name, description and category are looked up from the bag and property
            // names, so each code must have matching resource strings.
            string displayName;
            string description;
            string category;
            InterfaceHelper.GetPropertyStrings(bagName, propertyName,
                                               out displayName, out description, out category);
            PropertyItem item = new PropertyItem(propertyName, displayName, category, description,
                                                 isReadOnly, visible,
                                                 dataType, value, defaultValue, maxLength);
            item.Editor = editor;
            item.TypeConverter = converter;
            // Every item created here reports its edits through Property_ValueChanged, which
            // forwards them to the subclass and then to listeners.
            item.ValueChanged += new EventHandler(Property_ValueChanged);
            return item;
        }
        /// <summary>
        ///     Proper string representation for the property's display name, based on
        ///     the resources of the application.
        /// </summary>
        /// <param name="bagName">Property bag name.</param>
        /// <param name="propertyName">Property item name.</param>
        /// <returns></returns>
        protected string GetDisplayName(string bagName, string propertyName)
        {
            string displayName = string.Empty;
            string description = string.Empty;
            string category = string.Empty;
            InterfaceHelper.GetPropertyStrings(bagName, propertyName,
                                               out displayName, out description, out category);
            return displayName;
        }

        #endregion

        #region Private Class Interface

        /// <summary>
        /// The order matters: ZoomLevelNeeded first fills the zoom in the args, then the subclass
        /// uses that zoom to compute regions, and only then AspectChanged publishes the filled
        /// args. With no zoom handler the zoom stays 0.
        /// </summary>
        private void Property_ValueChanged(object sender, EventArgs e)
        {
            AspectChangedEventArgs args = new AspectChangedEventArgs();
            if (ZoomLevelNeeded != null)
            {
                ZoomLevelNeeded(this, args);
            }
            PropertyValueChanged((PropertyItem)sender, args);
            if (AspectChanged != null)
            {
                AspectChanged(this, args);
            }
        }

        #endregion

        #region ICustomTypeDescriptor interface

        #region ICustomTypeDescriptor.GetAttributes

        /// <summary>
        ///     ICustomTypeDescriptor interface implementation.
        /// </summary>
        AttributeCollection ICustomTypeDescriptor.GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        #endregion

        #region ICustomTypeDescriptor.GetClassName

        /// <summary>
        ///     ICustomTypeDescriptor interface implementation.
        /// </summary>
        string ICustomTypeDescriptor.GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        #endregion

        #region ICustomTypeDescriptor.GetComponentName

        /// <summary>
        ///     ICustomTypeDescriptor interface implementation.
        /// </summary>
        string ICustomTypeDescriptor.GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        #endregion

        #region ICustomTypeDescriptor.GetConverter

        /// <summary>
        ///     ICustomTypeDescriptor interface implementation.
        /// </summary>
        TypeConverter ICustomTypeDescriptor.GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        #endregion

        #region ICustomTypeDescriptor.GetDefaultEvent

        /// <summary>
        ///     ICustomTypeDescriptor interface implementation.
        /// </summary>
        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        #endregion

        #region ICustomTypeDescriptor.GetDefaultProperty

        /// <summary>
        ///     ICustomTypeDescriptor interface implementation.
        /// </summary>
        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        #endregion

        #region ICustomTypeDescriptor.GetEditor

        /// <summary>
        ///     ICustomTypeDescriptor interface implementation.
        /// </summary>
        object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        #endregion

        #region ICustomTypeDescriptor.GetEvents[Attribute]

        /// <summary>
        ///     ICustomTypeDescriptor interface implementation.
        /// </summary>
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        #endregion

        #region ICustomTypeDescriptor.GetEvents[void]

        /// <summary>
        ///     ICustomTypeDescriptor interface implementation.
        /// </summary>
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        #endregion

        #region ICustomTypeDescriptor.GetProperties[Attribute]

        /// <summary>
        ///     ICustomTypeDescriptor interface implementation.
        /// </summary>
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
        {
            // The property grid sees the generated items instead of reflected members, so what is
            // shown comes only from GetPropertiesCollection.
            return GetPropertiesCollection(attributes);
        }

        #endregion

        #region ICustomTypeDescriptor.GetProperties[void]

        /// <summary>
        ///     ICustomTypeDescriptor interface implementation.
        /// </summary>
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
        {
            // The parameterless overload passes an empty filter array, never null.
            return GetPropertiesCollection(new Attribute[] { });
        }

        #endregion

        #region ICustomTypeDescriptor.GetPropertyOwner

        /// <summary>
        ///     ICustomTypeDescriptor interface implementation.
        /// </summary>
        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
        {
            // Every descriptor is owned by this component, so value reads and writes made through
            // the grid come back here.
            return this;
        }

        #endregion

        #endregion
    }
    #endregion
}
