namespace TrackPLAN.BusinessComponents.Property
{
    using System.Collections;
    using System.ComponentModel;

    using TrackPLAN.BusinessComponents.Helpers;

    /// <summary>
    /// Editor for boolean types.
    /// </summary>
    internal class BooleanTypeEditor : ComboboxTypeEditor
    {
        #region Methods

        /// <summary>
        /// Retrieves the boolean value to which the selected item corresponds.
        /// </summary>
        protected override object GetDataObjectSelected(ITypeDescriptorContext context)
        {
            // No selection (the drop-down closed without a choice) gives null, which keeps the old
            // value; an item maps back to a boolean by comparing with the localized "yes" string.
            if (this.ListBox.SelectedItem == null)
            {
                return null;
            }
            return (string)this.ListBox.SelectedItem == InterfaceHelper.GetString("MainForm", "global_yes");
        }

        /// <summary>
        /// Retrieves a list of local strings that correspond to the boolean values <c>True</c> and <c>False</c>.
        /// </summary>
        protected override void RetrieveDataList(ITypeDescriptorContext context)
        {
            ArrayList list = new ArrayList();
            // The order matters only for display; "yes" first, then "no". Both strings come from
            // the current language.
            list.Add(InterfaceHelper.GetString("MainForm", "global_yes"));
            list.Add(InterfaceHelper.GetString("MainForm", "global_no"));
            this.DataList = list;
        }

        #endregion

    }
}
