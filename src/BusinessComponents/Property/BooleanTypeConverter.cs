/*
 * Turns a boolean into the yes or no text of the MainForm section and reads those texts back. Any
 * other value or text is left to the standard BooleanConverter.
 */
namespace TrackPLAN.BusinessComponents.Property
{
    using System;
    using System.ComponentModel;
    using System.Globalization;

    using TrackPLAN.BusinessComponents.Helpers;

    /// <summary>
    /// Shows and reads a boolean as the localized yes and no that BooleanTypeEditor offers.
    /// </summary>
    internal class BooleanTypeConverter : BooleanConverter
    {
        #region Methods

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is bool)
            {
                // When the string is missing, GetString returns the key, so true shows as
                // "global_yes".
                return InterfaceHelper.GetString("MainForm", (bool)value ? "global_yes" : "global_no");
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                string text = (string)value;
                // Yes is tested first, so if both texts are the same it reads as true; other text
                // such as "True" falls through to the base parse.
                if (text == InterfaceHelper.GetString("MainForm", "global_yes"))
                {
                    return true;
                }
                if (text == InterfaceHelper.GetString("MainForm", "global_no"))
                {
                    return false;
                }
            }
            return base.ConvertFrom(context, culture, value);
        }

        #endregion
    }
}
