/*
 * Builds a combo list with one entry for each FolderMode enum value, in the order Enum.GetValues
 * returns them, taking each entry's value and text from a FolderModeItem made from that value.
 */
namespace Jalvavel.Interfaces.Plm.Step
{
    using System;

    using ValvoNia.Base;

    public class FolderModeCollection : TradComboList<FolderModeItem>
    {
        /// <summary>
        ///     Base items of the combolist
        /// </summary>
        public static FolderModeCollection GetAll()
        {
            var item = default(FolderModeItem);
            var items = new FolderModeCollection();

            foreach (FolderMode prop in Enum.GetValues(typeof(FolderMode)))
            {
                item = new FolderModeItem(prop);

                // The mode is set on the item AddNewItem returns, not on the one built just above.
                item = items.AddNewItem(item.Value, item.Text);

                item.FolderMode = prop;
            }

            return items;
        }
    }
}
