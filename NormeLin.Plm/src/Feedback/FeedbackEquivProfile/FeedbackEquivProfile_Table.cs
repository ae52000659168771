namespace NormeLin.Plm.Feedback.FeedbackEquivProfile
{
    /// <summary>
    /// Table des données 
    /// </summary>
    public class FeedbackEquivProfile_Table : Table<FeedbackEquivProfile_Row>
    {
        public FeedbackEquivProfile_Table(SP_DataTable dt) : base(dt) { }
        public FeedbackEquivProfile_Table() { }

        /// <summary>
        /// Initialize the description of the table
        /// </summary>
        protected override void SetDescription()
        {
            // Table name, key column, and column lists here must match the query columns, or the
            // rows lose their fields.
            nomTable = global::lm.iwe(1569800);
            sChampId = global::lm.iwe(1570760);
            base.CreateColumn(new string[] { global::lm.iwe(1570767), global::lm.iwe(1570759), global::lm.iwe(1570783), global::lm.iwe(1570713), global::lm.iwe(1570704) });
            // The key column is the same one named as the id field above.
            base.CreateKey(new string[] { global::lm.iwe(1570760) });
            // Standard columns are declared apart from the business columns listed first.
            base.CreateStandardColumn(new string[] { global::lm.iwe(1570641), global::lm.iwe(1570603), global::lm.iwe(1570609) });
        }

        /// <summary>
        /// Save the modification of the table in the database
        /// </summary>
        protected override void GoFactorySave()
        {
            // Saving goes through the factory's shared adapter, so the table must come from that
            // factory's latest read.
            FeedbackEquivProfile_Factory.Save(this);
        }
    }
}
