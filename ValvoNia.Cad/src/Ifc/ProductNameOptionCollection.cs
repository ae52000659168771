/*
 * Produces one translated combo entry for each ProductNameOption value, deriving value and text
 * through a temporary item and then setting the enum on the entry AddNewItem returns.
 */
namespace ValvoNia.Cad.Ifc
{
    public class ProductNameOptionCollection : ValvoNia.Base.TradComboList<ProductNameOptionItem>
    {
        #region Public Static Functions

        public static ProductNameOptionCollection GetAll()
        {
            ProductNameOptionCollection collection = new ProductNameOptionCollection();
            foreach (ProductNameOption productName in System.Enum.GetValues(typeof(ProductNameOption)))
            {
                var item = new ProductNameOptionItem(productName);
                item = collection.AddNewItem(item.Value, item.Text);
                item.ProductName = productName;
            }
            return collection;
        }
        #endregion
    }
}
