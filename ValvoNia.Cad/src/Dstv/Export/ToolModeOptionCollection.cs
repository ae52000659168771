/*
 * Creates a combo list with an item for every DstvWriteToolingMode value, in Enum.GetValues order,
 * each item tagged with its mode.
 */
namespace ValvoNia.Cad.Dstv.Export
{
    using System;
    using ValvoNia.Base;

    public class ToolModeOptionCollection : TradComboList<ToolModeOptionItem>
    {
        public static ToolModeOptionCollection GetAll()
        {
            ToolModeOptionCollection coll = new ToolModeOptionCollection();
            foreach (DstvWriteToolingMode enumValue in Enum.GetValues(typeof(DstvWriteToolingMode)))
            {
                ToolModeOptionItem item = new ToolModeOptionItem(enumValue);
                // The temporary item computes the integer value and the translated label. Mode is
                // set on the stored item that AddNewItem returns.
                ToolModeOptionItem item2 = coll.AddNewItem(item.Value, item.Text);
                item2.Mode = enumValue;
            }
            return coll;
        }
    }
}
