/*
 * Describes the purchase request table to the base Table class and gives its column names as
 * constants. SetDescription names the table PURCH_REQ, declares PUR_ID as both key and id field,
 * then adds the standard columns and the request's own columns in that order. Saving is handed to
 * PurchaseRequest_Factory with this table as the first argument. The nested Description class
 * holds the table name and column names, including columns that are not declared in
 * SetDescription.
 */
namespace NormeLin.Base.PurchaseRequest
{
    public class PurchaseRequest_Table : Table<PurchaseRequest_Row>
    {
        public PurchaseRequest_Table(SP_DataTable dt) : base(dt)
        {
        }

        public PurchaseRequest_Table()
        {
        }

        /// <summary>
        /// PUR_ID appears both as the key passed to CreateKey and as sChampId, so changing the id
        /// column means changing both.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = "PURCH_REQ";
            base.CreateKey(new string[] { "PUR_ID" });
            base.CreateAllStandardColumn();
            sChampId = "PUR_ID";
            base.CreateColumn(new string[] { "CPY_ID", "COM_ID", "CNT_ID", "NES_ID", "PUR_NUMBER", "PUR_DATE_CREATION", "PUR_STATUS", "PUR_CMT1", "PUR_CMT2", "PUR_CMT3", "PUR_PRD" });
        }

        /// <summary>
        /// The table itself is passed as the first argument and the second argument is always null
        /// here.
        /// </summary>
        protected override void GoFactorySave()
        {
            PurchaseRequest_Factory.Save(this, null);
        }

        /// <summary>
        /// Name repeats the literal assigned to nomTable, so a rename must change both.
        /// </summary>
        public static class Description
        {
            public static class Fields
            {
                public const string CNT_ID = "CNT_ID";
                // Columns of the joined tables that the queries return with the request (read by PurchaseRequest_Row).
                public const string CNT_DES = "CNT_DES";
                public const string CNT_NAM = "CNT_NAM";
                public const string COM_DES = "COM_DES";
                public const string COM_NAM = "COM_NAM";
                public const string CPY_DES = "CPY_DES";
                public const string CPY_NAM = "CPY_NAM";
                /// <summary>
                /// HasImportedDetails, MEF_STA and NES_BON are not in the CreateColumn list, so
                /// rows only hold them when a query returns them.
                /// </summary>
                public const string HasImportedDetails = "HasImportedDetails";
                public const string MEF_STA = "MEF_STA";
                public const string NES_BON = "NES_BON";
                public const string COM_ID = "COM_ID";
                public const string CPY_ID = "CPY_ID";
                public const string NES_ID = "NES_ID";
                public const string PUR_CMT1 = "PUR_CMT1";
                public const string PUR_CMT2 = "PUR_CMT2";
                public const string PUR_CMT3 = "PUR_CMT3";
                public const string PUR_DATE_CREATION = "PUR_DATE_CREATION";
                public const string PUR_ID = "PUR_ID";
                public const string PUR_NUMBER = "PUR_NUMBER";
                public const string PUR_PRD = "PUR_PRD";
                public const string PUR_STATUS = "PUR_STATUS";
            }

            public const string Name = "PURCH_REQ";
        }
    }
}
