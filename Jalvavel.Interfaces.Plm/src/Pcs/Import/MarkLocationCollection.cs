/*
 * Builds a combo list with one translated entry per MarkLocation value, in the order
 * Enum.GetValues returns them, keeping each entry's enum value on the stored item.
 */
using System;
using ValvoNia.Base;

namespace Jalvavel.Interfaces.Plm.Pcs.Import
{
    public class MarkLocationCollection : TradComboList<MarkLocationItem>
    {
        public static MarkLocationCollection GetAll()
        {
            MarkLocationItem item = default(MarkLocationItem);
            MarkLocationCollection collection = new MarkLocationCollection();

            foreach (MarkLocation l in Enum.GetValues(typeof(MarkLocation)))
            {
                item = new MarkLocationItem(l);
                // The temporary item only supplies value and text; AddNewItem returns the stored
                // item, whose Location must then be set because AddNewItem receives only value and
                // text.
                item = collection.AddNewItem(item.Value, item.Text);

                item.Location = l;
            }

            return collection;
        }
    }
}
