/*
 * Returns a combo list holding one item for each DstvBarPosUpn value, in the order that
 * Enum.GetValues gives them.
 */
namespace ValvoNia.Cad.Dstv.Export
{
    using System;
    using ValvoNia.Base;

    public class PosUpnOptionCollection : TradComboList<PosUpnOptionItem>
    {
        public static PosUpnOptionCollection GetAll()
        {
            PosUpnOptionCollection coll = new PosUpnOptionCollection();
            foreach (DstvBarPosUpn enumValue in Enum.GetValues(typeof(DstvBarPosUpn)))
            {
                PosUpnOptionItem item = new PosUpnOptionItem(enumValue);
                // Value and Text come from the temporary item. The returned item is then tagged
                // with the enum.
                PosUpnOptionItem item2 = coll.AddNewItem(item.Value, item.Text);
                item2.Entity = enumValue;
            }
            return coll;
        }
    }
}
