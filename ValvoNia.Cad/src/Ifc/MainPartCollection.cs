/*
 * Builds a translated combo list of every MainPartOption value, in Enum.GetValues order, creating
 * a temporary MainPartItem to compute each value and text and then tagging the stored item with
 * its enum.
 */
namespace ValvoNia.Cad.Ifc
{
    public class MainPartCollection : ValvoNia.Base.TradComboList<MainPartItem>
    {
        #region Public Static Functions
       
        public static MainPartCollection GetAll()
        {
            MainPartCollection collection = new MainPartCollection();
            foreach (MainPartOption mainPart in System.Enum.GetValues(typeof(MainPartOption)))
            {
                var item = new MainPartItem(mainPart);
                item = collection.AddNewItem(item.Value, item.Text);
                item.MainPart = mainPart;
            }
            return collection;
        }
        #endregion
    }
}
