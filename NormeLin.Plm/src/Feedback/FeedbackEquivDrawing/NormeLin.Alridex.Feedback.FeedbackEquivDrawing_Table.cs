/*
 * Describes the FED_FeedbackEquivDrawing table to the generic Table base. It gives the table name,
 * the FED_ID key, the data columns that link an order (COM_ID) to a drawing (DWG_ID), and the
 * standard FED_STA and FED_DATV columns.
 */
namespace NormeLin.Plm.Feedback.FeedbackEquivDrawing
{
    using NormeLin;

    /// <summary>
    /// Summary description for FeedbackEquivDrawing_Table.
    /// </summary>

    public class FeedbackEquivDrawing_Table : Table<FeedbackEquivDrawing_Row>
    {
        public FeedbackEquivDrawing_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        public FeedbackEquivDrawing_Table()
            : base()
        {
        }

        protected override void SetDescription()
        {
            nomTable = "FED_FeedbackEquivDrawing";
            sChampId = "FED_ID";
            CreateKey(new string[] { "FED_ID" });
            CreateColumn(new string[] { "FED_NAM", "COM_ID", "DWG_ID", "FED_LIB", "FED_CHOSEN" });
            CreateStandardColumn(new string[] { "FED_STA", "FED_DATV" });
        }

        protected override void GoFactorySave()
        {
            // Saving goes through the factory's shared adapter, so this table should be saved
            // before another factory load replaces that adapter.
            FeedbackEquivDrawing_Factory.Save(this);
        }
    }
}
