/*
 * Maps the PRODUCT_DIMENSION table onto a typed table of ProductDimension_Row. SetDescription
 * declares the table name, id field, columns and key. GoFactorySave hands saving to
 * ProductDimension_Factory. OnAddingNew supplies each newly added row with its defaults already
 * set.
 */
using ValvoNia.Base;
using System.Data.Common;
using NormeLin.Base.Properties;

namespace NormeLin.Base.ProductDimension
{
    /// <summary>
    /// Table des dimensions de produit
    /// correspondant  la table PRODUCT_DIMENSION
    /// </summary>
    public class ProductDimension_Table : Table<ProductDimension_Row>
    {
        #region ATTRIBUTS

        public const string TABLE_NAME = "PRODUCT_DIMENSION";
        public const string TABLE_ID = "PDM_ID";
        public const string PRD_ID = "PRD_ID";

        public const string PDM_LEN = "PDM_LEN";
        public const string PDM_WDT = "PDM_WDT";
        public const string PDM_QTY_MAX = "PDM_QTY_MAX";
        public const string PDM_QTY_MIN = "PDM_QTY_MIN";
        public const string PDM_QTY_ALR = "PDM_QTY_ALR";
        public const string PDM_OOS = "PDM_OOS";//rupture de stock -> change pas
        public const string PDM_STD = "PDM_STD";
        private int _NbDimension = 0;

        #endregion

        #region PROPRIETES
        public int NbDimension { get { return _NbDimension; } set { _NbDimension = value; } }
        #endregion

        #region CONSTRUCTEUR
        public ProductDimension_Table(SP_DataTable dt)
            : base(dt)
        {
        }
        public ProductDimension_Table()
        {
        }
        #endregion

        #region METHODES

        protected override void SetDescription()
        {
            this.nomTable = "PRODUCT_DIMENSION";
            // The id field is PDM_ID, matching TABLE_ID.
            this.sChampId = "PDM_ID";
            // These literals repeat the column constants declared above, so renaming a column
            // means changing both places.
            this.CreateColumn("PRD_ID", "PDM_LEN", "PDM_WDT", "PDM_QTY_MAX", "PDM_QTY_MIN", "PDM_QTY_ALR", "PDM_OOS", "PDM_STD");
            this.CreateKey();
            this.CreateAllStandardColumn();
        }


        protected override void GoFactorySave()
        {
            // Saving goes through the factory rather than being done in this class.
            ProductDimension_Factory.Save(this);
        }
        protected override void OnAddingNew(System.ComponentModel.AddingNewEventArgs e)
        {
            // The row is built on the underlying data table before the base handler runs.
            ProductDimension_Row ndRow = new ProductDimension_Row(GetTable());
            base.OnAddingNew(e);
            // Setting NewObject makes the binding list receive this typed row instead of one it
            // would create itself.
            e.NewObject = ndRow;
            // Defaults are filled in before NewRow registers the row with the table.
            ndRow.SetDefaultValue();
            this.NewRow(ndRow);
        }
        #endregion
    }
}
