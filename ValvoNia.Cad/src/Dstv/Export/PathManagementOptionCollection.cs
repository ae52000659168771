/*
 * Fills a combo list with every DstvBarPathManagement value, one item each, in Enum.GetValues
 * order.
 */
namespace ValvoNia.Cad.Dstv.Export
{
    using System;
    using ValvoNia.Base;

    public class PathManagementOptionCollection : TradComboList<PathManagementOptionItem>
    {
        public static PathManagementOptionCollection GetAll()
        {
            PathManagementOptionCollection coll = new PathManagementOptionCollection();
            foreach (DstvBarPathManagement enumValue in Enum.GetValues(typeof(DstvBarPathManagement)))
            {
                PathManagementOptionItem item = new PathManagementOptionItem(enumValue);
                // The first item is only used to work out the value and translated text. The enum
                // itself is stored on the item that AddNewItem returns.
                PathManagementOptionItem item2 = coll.AddNewItem(item.Value, item.Text);
                item2.Entity = enumValue;
            }
            return coll;
        }
    }
}
