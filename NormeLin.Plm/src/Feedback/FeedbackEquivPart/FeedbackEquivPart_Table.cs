namespace NormeLin.Plm.Feedback.FeedbackEquivPart
{
    /// <summary>
    /// Table des données 
    /// </summary>
    public class FeedbackEquivPart_Table : Table<FeedbackEquivPart_Row>
    {
        public FeedbackEquivPart_Table(SP_DataTable dt) : base(dt) { }
        public FeedbackEquivPart_Table() { }

        /// <summary>
        /// Initialize the description of the table
        /// </summary>
        protected override void SetDescription()
        {
            // Name, key, and columns must agree with the Part factory's queries for rows to map.
            nomTable = global::lm.iwe(1548608);
            sChampId = global::lm.iwe(1549238);
            base.CreateColumn(new string[] { global::lm.iwe(1548605), global::lm.iwe(1548597), global::lm.iwe(1548557), global::lm.iwe(1548548), global::lm.iwe(1548571) });
            // The key matches the id column set just above.
            base.CreateKey(new string[] { global::lm.iwe(1549238) });
            base.CreateStandardColumn(new string[] { global::lm.iwe(1548584), global::lm.iwe(1548589), global::lm.iwe(1548581) });
        }

        /// <summary>
        /// Save the modification of the table in the database
        /// </summary>
        protected override void GoFactorySave()
        {
            // Saves through the Part factory, so the same "last read owns the adapter" rule
            // applies.
            FeedbackEquivPart_Factory.Save(this);
        }
    }
}
