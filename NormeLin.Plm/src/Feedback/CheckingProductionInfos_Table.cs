/*
 * Table type for CHECKING_PRODUCTION_INFOS that declares its column names as constants and builds
 * its schema in SetDescription, with CPI_ID as key plus the standard creator columns. It creates
 * typed rows with defaults when a bound list adds a new item, and hands saving to
 * CheckingProductionInfos_Factory.
 */
using System.ComponentModel;
using ValvoNia.Base;

namespace NormeLin.Plm.Feedback
{
    public class CheckingProductionInfos_Table : Table<CheckingProductionInfos_Row>
    {
        /// <summary>
        /// The table name and column names used by rows and queries; each c_k alias below equals
        /// one of them.
        /// </summary>
        public const string TABLE_NAME = "CHECKING_PRODUCTION_INFOS";
        public const string CHP_ID = "CHP_ID";
        public const string CPI_TRA = "CPI_TRA";
        public const string CPI_ID = "CPI_ID";
        public const string CPI_SUPPLIER = "CPI_SUPPLIER";
        // The names the row and the factory read the same table and columns by.
        public const string c_kCheckingProductionInfos = TABLE_NAME;
        public const string c_kCHP_ID = CHP_ID;
        public const string c_kCPI_TRA = CPI_TRA;
        public const string c_kCPI_ID = CPI_ID;
        public const string c_kCPI_SUPPLIER = CPI_SUPPLIER;
        // The standard columns that SetDescription adds (creator and creation date).
        public const string c_kCreatorUserID = FactoryStandardColumn.UserIdCreatColumn;
        public const string c_ksys_AddDate = FactoryStandardColumn.DateCreatColumn;
        public const string c_kCPI_DATE = "CPI_DATE"; // named after itself (chosen)

       public CheckingProductionInfos_Table(SP_DataTable dt) : base(dt)
        {
        }

       public CheckingProductionInfos_Table() : base()
        {
        }

        /// <summary>
        /// Order matters: the row is created for the underlying table, added through NewRow, given
        /// defaults, and only then returned as NewObject, so the list receives the typed, filled
        /// row.
        /// </summary>
        protected override void OnAddingNew(AddingNewEventArgs e)
        {
            CheckingProductionInfos_Row rowNew = new CheckingProductionInfos_Row(this.GetTable());
            this.NewRow(rowNew,false);
            rowNew.SetDefaultValue();
            base.OnAddingNew(e);
            e.NewObject = rowNew;
        }

        #region DescriptionTable

        protected override void SetDescription()
        {
            // CPI_ID is the id column that CreateKey turns into the key, after the other columns
            // exist.
            sChampId = "CPI_ID";
            nomTable = "CHECKING_PRODUCTION_INFOS";

            this.CreateColumn("CHP_ID");
            this.CreateColumn("CPI_TRA");
            this.CreateColumn("CPI_SUPPLIER");
            this.CreateKey();
            // Adds the standard columns after the key.
            base.CreateStandardColumn(true, true, false, false);
        }

        protected override void GoFactorySave()
        {
            // Saving goes through CheckingProductionInfos_Factory.Save, which this table calls
            // with itself.
            CheckingProductionInfos_Factory.Save(this);
        }
        #endregion
    }
}
