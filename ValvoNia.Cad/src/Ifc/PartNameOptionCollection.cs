/*
 * Lists every PartNameOption value as a translated combo entry; for each value a temporary item
 * computes the value and text, AddNewItem stores a new entry and the enum is then set on that
 * returned entry.
 */
namespace ValvoNia.Cad.Ifc
{
    public class PartNameOptionCollection : ValvoNia.Base.TradComboList<PartNameOptionItem>
    {
        #region Public Static Functions

        public static PartNameOptionCollection GetAll()
        {
            PartNameOptionCollection collection = new PartNameOptionCollection();
            foreach (PartNameOption partName in System.Enum.GetValues(typeof(PartNameOption)))
            {
                var item = new PartNameOptionItem(partName);
                item = collection.AddNewItem(item.Value, item.Text);
                item.PartName = partName;
            }
            return collection;
        }
        #endregion
    }
}
