/*
 * Builds a combo list with one translated entry per ProductFamilyOption value; a temporary item
 * derives each value and text, and the enum is then assigned on the entry that AddNewItem returns.
 */
namespace ValvoNia.Cad.Ifc
{
    public class ProductFamilyOptionCollection : ValvoNia.Base.TradComboList<ProductFamilyOptionItem>
    {
        #region Public Static Functions

        public static ProductFamilyOptionCollection GetAll()
        {
            ProductFamilyOptionCollection collection = new ProductFamilyOptionCollection();
            foreach (ProductFamilyOption productFamily in System.Enum.GetValues(typeof(ProductFamilyOption)))
            {
                var item = new ProductFamilyOptionItem(productFamily);
                item = collection.AddNewItem(item.Value, item.Text);
                item.ProductFamily = productFamily;
            }
            return collection;
        }
        #endregion
    }
}
