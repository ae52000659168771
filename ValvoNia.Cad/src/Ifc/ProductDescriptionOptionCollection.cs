/*
 * Builds the translated combo list of all ProductDescriptionOption values in Enum.GetValues order,
 * which follows the underlying values.
 */
namespace ValvoNia.Cad.Ifc
{
    public class ProductDescriptionOptionCollection : ValvoNia.Base.TradComboList<ProductDescriptionOptionItem>
    {
        #region Public Static Functions
        
        public static ProductDescriptionOptionCollection GetAll()
        {
            ProductDescriptionOptionCollection collection = new ProductDescriptionOptionCollection();
            foreach (ProductDescriptionOption productDescription in System.Enum.GetValues(typeof(ProductDescriptionOption)))
            {
                var item = new ProductDescriptionOptionItem(productDescription);
                // Only the value and text reach AddNewItem, so the enum is copied onto the
                // returned item afterwards.
                item = collection.AddNewItem(item.Value, item.Text);
                item.ProductDescription = productDescription;
            }
            return collection;
        }
        #endregion
    }
}
