/*
 * Produces one combo entry per PartDescriptionOption value; each enum value first goes through a
 * throwaway PartDescriptionOptionItem to get its integer value and translated text.
 */
namespace ValvoNia.Cad.Ifc
{
    public class PartDescriptionOptionCollection : ValvoNia.Base.TradComboList<PartDescriptionOptionItem>
    {
        #region Public Static Functions

        public static PartDescriptionOptionCollection GetAll()
        {
            PartDescriptionOptionCollection collection = new PartDescriptionOptionCollection();
            foreach (PartDescriptionOption partDescription in System.Enum.GetValues(typeof(PartDescriptionOption)))
            {
                var item = new PartDescriptionOptionItem(partDescription);
                // The item kept is the one AddNewItem returns, so the enum must be assigned to it
                // here.
                item = collection.AddNewItem(item.Value, item.Text);
                item.PartDescription = partDescription;
            }
            return collection;
        }
        #endregion
    }
}
