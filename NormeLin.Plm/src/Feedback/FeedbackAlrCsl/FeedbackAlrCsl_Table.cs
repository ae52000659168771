/*
 * Describes the feedback_feedbackalrcsl table to the Table base class. SetDescription names the
 * table, declares its sixteen data columns plus the standard ones, and makes FAC_ID both key and
 * id field. GoFactorySave hands saving to FeedbackAlrCsl_Factory.
 */
namespace NormeLin.Plm.Feedback.FeedbackAlrCsl
{
    public class FeedbackAlrCsl_Table : Table<FeedbackAlrCsl_Row>
    {
        #region Constructor
        public FeedbackAlrCsl_Table(SP_DataTable dt) : base(dt) { }
        public FeedbackAlrCsl_Table() : base() { }
        #endregion Constructor

        #region Interface Methods
        protected override void SetDescription()
        {
            nomTable = "feedback_feedbackalrcsl";

            base.CreateColumn("WS_ID", "FAC_MAC_NAM", "FAC_DAT", "FAC_TIME", "FAC_TM_DAT", "FAC_TM_TIM", "FAC_TM_TYP", "FAC_TM_VAL", "FAC_TM_TC1", "FAC_TM_TC2", "FAC_TM_RMQ", "FAC_TM_OKC", "CPY_ID", "FAC_TM_VAL2", "FAC_TM_VAL1", "FAC_PRC_CNT");

            base.CreateStandardColumn("Id", "Name", "Value");
            // FAC_ID is declared only as the key, not in the column list above.
            base.CreateKey("FAC_ID");
            sChampId = "FAC_ID";
        }
        protected override void GoFactorySave()
        {
            FeedbackAlrCsl_Factory.Save(this);
        }
        #endregion Interface Methods
    }
}
