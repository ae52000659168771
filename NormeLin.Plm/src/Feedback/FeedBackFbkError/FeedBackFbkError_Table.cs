/*
 * Describes the FeedBackFbkError table to the Table base (name, columns, id field and key) and
 * sends saving to FeedBackFbkError_Factory.Save.
 */
namespace NormeLin.Plm.Feedback.FeedBackFbkError
{
    public partial class FeedBackFbkError_Table : Table<FeedBackFbkError_Row>
    {
        public FeedBackFbkError_Table(SP_DataTable dt) : base(dt) { }

        protected override void SetDescription()
        {
            nomTable = "FeedBackFbkError";
            CreateColumn(new string[]
            {
                "FFE_ID", "CPY_ID", "FFE_COM", "FFE_DWG", "FFE_RP", "FFE_RS", "FFE_PRF", "FFE_MAT", "FFE_TRT", "FFE_CAT",
                "FFE_LEN", "FFE_WDT", "FFE_THK", "FFE_CNC", "FFE_MEF", "FFE_DAT_END","FFE_DUR", "FFE_TYP", "FFE_NEST", "FFE_OPE",
                "FFE_DES", "FFE_CL", "FFE_FO", "FFE_QTY", "FFE_CHU","FFE_BON", "FFE_FLG", "FFE_GUID"
            });
            sChampId = "FFE_ID";
            
            // WS_ID is added through CreateStandardColumn, separately from the other columns, and
            // FFE_ID is both the id field and the only key column.
            CreateStandardColumn(new string[] { "WS_ID" });
            CreateKey(new string[] { "FFE_ID" });

        }
        protected override void GoFactorySave()
        {
            FeedBackFbkError_Factory.Save(this);
        }
    }
}
