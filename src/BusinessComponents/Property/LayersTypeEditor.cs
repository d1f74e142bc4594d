/*
 * Lets a combo-box property editor list the module's layers and return the item picked in its list
 * box.
 */
namespace TrackPLAN.BusinessComponents.Property
{
    using System.ComponentModel;

    internal class LayersTypeEditor : ComboboxTypeEditor
    {
        protected override object GetDataObjectSelected(ITypeDescriptorContext context)
        {
            return ListBox.SelectedItem;
        }

        protected override void RetrieveDataList(ITypeDescriptorContext context)
        {
            DataList = General.ModuleFacade.Module.Layers;
        }
    }
}
