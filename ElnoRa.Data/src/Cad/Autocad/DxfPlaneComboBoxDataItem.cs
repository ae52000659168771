/*
 * Wraps one DXF plane as a combo box item, optionally with a tooling type as its filter. Every
 * constructor except the parameterless one sets translates.
 */
using ValvoNia.Cad.Autocad;
using ElnoRa.Data.Properties;

namespace ElnoRa.Data.Cad.Autocad
{
    public sealed class DxfPlaneComboBoxDataItem : SpComboBoxDataFilteredItem<DxfPlane, DxfToolingType>
    {
        public DxfPlaneComboBoxDataItem() { }

        public DxfPlaneComboBoxDataItem(DxfPlane value)
            : base(value)
        {
            translates = true;
        }
        public DxfPlaneComboBoxDataItem(DxfToolingType filter, DxfPlane value)
            : base(filter,value)
        {
            translates = true;
        }
        /// <summary>
        /// The source must not be null, because its Filter and Value are read before the body runs.
        /// </summary>
        public DxfPlaneComboBoxDataItem(DxfPlaneComboBoxDataItem item)
            : base(item.Filter, item.Value)
        {
            translates = true;
        }
        public override object Clone()
        {
            return new DxfPlaneComboBoxDataItem(this);
        }
    }
}
