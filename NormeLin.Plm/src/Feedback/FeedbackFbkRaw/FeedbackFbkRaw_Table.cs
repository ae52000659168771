/*
 * Typed table of FeedbackFbkRaw_Row records that hands the whole table to
 * FeedbackFbkRaw_Factory.Save when saved.
 */
namespace NormeLin.Plm.Feedback.FeedbackFbkRaw
{
    public class FeedbackFbkRaw_Table : Table<FeedbackFbkRaw_Row>
    {
        /// <summary>
        /// Wraps an existing SP_DataTable through the base constructor.
        /// </summary>
        public FeedbackFbkRaw_Table(SP_DataTable dt) : base(dt) { }

        public FeedbackFbkRaw_Table() { }

		protected override void GoFactorySave()
        {
            FeedbackFbkRaw_Factory.Save(this);
        }
    }
}
