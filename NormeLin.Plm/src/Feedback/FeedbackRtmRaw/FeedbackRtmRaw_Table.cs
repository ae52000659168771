/*
 * Describes the raw feedback table to the Table base. SetDescription sets the table name and uses
 * the same lm.iwe(2418104) name for both sChampId and the sole key column, then lists the data and
 * standard columns. GoFactorySave routes saves to FeedbackRtmRaw_Factory.Save.
 */
namespace NormeLin.Plm.Feedback.FeedbackRtmRaw
{
    public class FeedbackRtmRaw_Table : Table<FeedbackRtmRaw_Row>
    {
        public FeedbackRtmRaw_Table(SP_DataTable dt) : base(dt) { }

        public FeedbackRtmRaw_Table() { }

        /// <summary>
        /// entity description
        /// </summary>
        protected override void SetDescription()
        {

            nomTable = lm.iwe(2417626);
            sChampId = lm.iwe(2418104);
            base.CreateColumn(new string[]

            {
    lm.iwe(2417496),
    lm.iwe(2417409),
    lm.iwe(2417437),
    lm.iwe(2417431),
    lm.iwe(2417390),
    lm.iwe(2417382),
    lm.iwe(2417406),
    lm.iwe(2417398),
    lm.iwe(2417359),
    lm.iwe(2417368),
    lm.iwe(2417361),
    lm.iwe(2417322),
    lm.iwe(2417315),
    lm.iwe(2417340),
    lm.iwe(2417333),
    lm.iwe(2417294),
    lm.iwe(2417287),
    lm.iwe(2417221),
    lm.iwe(2417247),
    lm.iwe(2417193),
    lm.iwe(2417187),
    lm.iwe(2417213),
    lm.iwe(2417207),
    lm.iwe(2417153),
    lm.iwe(2417179),
    lm.iwe(2417173),
    lm.iwe(2418159),
    lm.iwe(2418169),
    lm.iwe(2418162),
    lm.iwe(2418123),
    lm.iwe(2418116),
    lm.iwe(2418141),

            });
            base.CreateKey(new string[]

            {
    lm.iwe(2418104),

            });
            base.CreateStandardColumn(new string[]

            {
    lm.iwe(2418134),
    lm.iwe(2418091),
    lm.iwe(2418080),

            });
        }
        protected override void GoFactorySave()
        {
            // The factory saves through its shared static adapter. Only a prior GetAll, GetById or
            // GetExistingRawKey call sets that adapter, and it follows whichever of those ran
            // last, which is not necessarily the load that produced this table.
            FeedbackRtmRaw_Factory.Save(this);
        }

    }
}
