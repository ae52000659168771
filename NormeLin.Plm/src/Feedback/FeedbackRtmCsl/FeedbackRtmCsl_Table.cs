/*
 * Describes a feedback table to the shared Table base. SetDescription fills in the table name, the
 * data columns, a single key column and the standard columns, each given as a name from lm.iwe.
 * GoFactorySave hands the table to FeedbackRtmCsl_Factory.Save whenever the base asks for a save.
 */
namespace NormeLin.Plm.Feedback.FeedbackRtmCsl
{
    public class FeedbackRtmCsl_Table : Table<FeedbackRtmCsl_Row>
    {
        public FeedbackRtmCsl_Table(SP_DataTable dt) : base(dt) { }

        public FeedbackRtmCsl_Table() { }

        /// <summary>
        /// entity description
        /// </summary>
        protected override void SetDescription()
        {

            nomTable = lm.iwe(2420945);
            // sChampId is left empty here, while CreateKey below still declares a key column, so
            // the id field and the key are set separately for this table.
            sChampId = "";
            base.CreateColumn(new string[]

            {
    lm.iwe(2420875),
    lm.iwe(2420865),
    lm.iwe(2420893),
    lm.iwe(2420884),
    lm.iwe(2420844),
    lm.iwe(2420836),
    lm.iwe(2420860),
    lm.iwe(2420853),
    lm.iwe(2420814),
    lm.iwe(2420807),
    lm.iwe(2420816),
    lm.iwe(2420777),
    lm.iwe(2420770),
    lm.iwe(2420795),
    lm.iwe(2420788),
    lm.iwe(2420749),
    lm.iwe(2420743),
    lm.iwe(2420753),
    lm.iwe(2421739),
    lm.iwe(2421733),
    lm.iwe(2421759),
    lm.iwe(2421705),
    lm.iwe(2421699),
    lm.iwe(2421725),
    lm.iwe(2421719),
    lm.iwe(2421665),
    lm.iwe(2421691),
    lm.iwe(2421684),
    lm.iwe(2421645),
    lm.iwe(2421638),
    lm.iwe(2421663),

            });
            base.CreateKey(new string[]

            {
    lm.iwe(2420898),

            });
            base.CreateStandardColumn(new string[]

            {
    lm.iwe(2420921),
    lm.iwe(2420926),
    lm.iwe(2420915),

            });
        }
        /// <summary>
        /// Saving goes entirely through the factory, so how the rows reach the database is decided
        /// there and not in this class.
        /// </summary>
        protected override void GoFactorySave()
        {
            FeedbackRtmCsl_Factory.Save(this);
        }

    }
}
