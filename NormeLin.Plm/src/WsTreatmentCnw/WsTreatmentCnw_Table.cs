/*
 * Describes the WsTreatmentCnw table for the Table base class: a WS_ID column, a composite key of
 * TRT_ID and WS_ID, and the standard creation and modification columns. Saving is delegated to
 * WsTreatmentCnw_Factory.Save.
 */
namespace NormeLin.Plm.WsTreatmentCnw
{
    public class WsTreatmentCnw_Table : Table<WsTreatmentCnw_Row>
    {
        public const string WS_ID = "WS_ID";
        public const string TRT_ID = "TRT_ID";
        public const string WTC_CNW = "WTC_CNW";

        public WsTreatmentCnw_Table(SP_DataTable dt) : base(dt)
        {
            // Left empty because no single id column identifies a row, since the key is composite.
            sChampId = "";
            AllowNew = true;
        }

        public WsTreatmentCnw_Table()
        {
            sChampId = "";
            AllowNew = true;
        }

        protected override void SetDescription()
        {
            nomTable = "WsTreatmentCnw";

            sChampId = "";

            CreateColumn("WS_ID");

            CreateKey("TRT_ID" , "WS_ID");

            CreateStandardColumn("WST_CNW_CREDAT", "WST_CNW_CREUSR", "WST_CNW_MODDAT", "WST_CNW_MODUSR");
        }

        protected override void GoFactorySave()
        {
            WsTreatmentCnw_Factory.Save(this);
        }
    }
}
