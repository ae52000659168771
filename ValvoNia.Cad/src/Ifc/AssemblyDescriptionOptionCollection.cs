/*
 * Builds a translated combo list with one entry per AssemblyDescriptionOption value, each carrying
 * the enum value as its integer Value, its translated Text and the enum itself.
 */
namespace ValvoNia.Cad.Ifc
{
    public class AssemblyDescriptionOptionCollection : ValvoNia.Base.TradComboList<AssemblyDescriptionOptionItem>
    {
        #region Public Static Functions

        public static AssemblyDescriptionOptionCollection GetAll()
        {
            AssemblyDescriptionOptionCollection collection = new AssemblyDescriptionOptionCollection();
            foreach (AssemblyDescriptionOption assemblyName in System.Enum.GetValues(typeof(AssemblyDescriptionOption)))
            {
                var item = new AssemblyDescriptionOptionItem(assemblyName);
                // AddNewItem receives only the value and text, so the enum is set on the item it
                // returns.
                item = collection.AddNewItem(item.Value, item.Text);
                item.AssemblyDescription = assemblyName;
            }
            return collection;
        }
        #endregion
    }
}
