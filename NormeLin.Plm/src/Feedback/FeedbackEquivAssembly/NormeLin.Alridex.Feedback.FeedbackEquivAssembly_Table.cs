/*
 * Describes the FEA_FeedbackEquivAssembly table to the generic Table base. It gives the table
 * name, the single FEA_ID key, the data columns and the standard columns, and it sends saves to
 * FeedbackEquivAssembly_Factory.Save.
 */
namespace NormeLin.Plm.Feedback.FeedbackEquivAssembly
{
    using NormeLin;

    /// <summary>
    /// Summary description for FeedbackEquivAssembly_Table.
    /// </summary>
    public class FeedbackEquivAssembly_Table : Table<FeedbackEquivAssembly_Row>
    {
        public FeedbackEquivAssembly_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        public FeedbackEquivAssembly_Table()
            : base()
        {
        }

        protected override void SetDescription()
        {
            nomTable = "FEA_FeedbackEquivAssembly";
            sChampId = "FEA_ID";
            CreateKey(new string[] { "FEA_ID" });
            // Links an order (COM_ID) to an assembly (ASS_ID).
            CreateColumn(new string[] { "FEA_NAM", "COM_ID", "ASS_ID", "FEA_LIB", "FEA_CHOSEN" });
            // FEA_STA and FEA_DATV are declared apart from the data columns, through
            // CreateStandardColumn rather than CreateColumn.
            CreateStandardColumn(new string[] { "FEA_STA", "FEA_DATV" });
        }

        protected override void GoFactorySave()
        {
            FeedbackEquivAssembly_Factory.Save(this);
        }
    }
}
