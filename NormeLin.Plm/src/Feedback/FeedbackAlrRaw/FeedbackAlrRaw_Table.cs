/*
 * Describes feedback_feedbackalrraw to the Table base: its name, the standard columns and fourteen
 * data columns, and FAR_ID as key and id field, with saving sent to FeedbackAlrRaw_Factory.Save.
 */
namespace NormeLin.Plm.Feedback.FeedbackAlrRaw
{
    public class FeedbackAlrRaw_Table : Table<FeedbackAlrRaw_Row>
    {
        #region Constructor
        public FeedbackAlrRaw_Table(SP_DataTable dt) : base(dt) { }
        public FeedbackAlrRaw_Table() : base() { }
        #endregion Constructor

        #region Interface Methods
        protected override void SetDescription()
        {
            nomTable = "feedback_feedbackalrraw";
            base.CreateStandardColumn("Id", "Name", "Value");
            base.CreateColumn("WS_ID", "FAR_PRC_CNT", "CPY_ID", "FAR_WS_MM", "FAR_DAT", "FAR_TIM", "FAR_OPE", "FAR_TYP", "FAR_AL1", "FAR_AL2", "FAR_DATD", "FAR_TIMD", "FAR_RMT1", "FAR_CNC");
            base.CreateKey("FAR_ID");
            sChampId = "FAR_ID"; 

        }
        /// <summary>
        /// The factory saves through its shared adapter, so the adapter from that factory's last
        /// load writes this table.
        /// </summary>
        protected override void GoFactorySave()
        {
            FeedbackAlrRaw_Factory.Save(this);
        }
        #endregion Interface Methods
    }
}
