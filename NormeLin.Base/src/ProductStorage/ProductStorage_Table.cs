/*
 * Wraps the product storage data table: SetDescription names the table "prdStorage", its id column
 * PRD_ST_ID, three data columns, a key and standard columns, and GoFactorySave hands the whole
 * table to ProductStorage_Factory.Save.
 */
using NormeLin.Base;
using NormeLin;

using NormeLin.Base.ProductStorage;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects;

namespace NormeLin.Base.ProductStorage
{
    public class ProductStorage_Table : NormeLin.Table<ProductStorage_Row>
    {
        #region ProductStorage_Table
        /// <summary>
        /// Wraps an already loaded SP_DataTable; the parameterless constructor leaves loading to
        /// the base class.
        /// </summary>
        public ProductStorage_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        public ProductStorage_Table()
        {
        }
        #endregion
        #region SetDescription
        protected override void SetDescription()
        {
            this.nomTable = "prdStorage";
            this.sChampId = "PRD_ST_ID";
            base.CreateColumn("PRD_ST_COD", "PRD_ST_DES", "PRD_ST_ACT");
            base.CreateKey(); 
            // isId of another version is passed as this version's first flag: chosen.
            base.CreateStandardColumn(true, false);
        }
        #endregion
        #region GoFactorySave
        protected override void GoFactorySave()
        {
            // Saving is delegated so the factory's adapter writes every pending row change.
            ProductStorage_Factory.Save(this);
        }
        #endregion
    }
}
