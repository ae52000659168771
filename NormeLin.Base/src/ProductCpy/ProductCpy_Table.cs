/*
 * Wraps a fetched SP_DataTable as ProductCpy_Row records keyed on PCP_ID, and sends saves to
 * ProductCpy_Factory.Save with that factory's last-used adapter.
 */
namespace NormeLin.Base.ProductCpy
{
    public class ProductCpy_Table : Table<ProductCpy_Row>
    {
        #region Constructeurs
        public ProductCpy_Table(SP_DataTable dt)
            : base(dt)
        {
            this.sChampId = "PCP_ID";
        }
        #endregion

        #region Methodes
        protected override void GoFactorySave()
        {
            ProductCpy_Factory.Save(this);
        }

        #endregion
    }
}
