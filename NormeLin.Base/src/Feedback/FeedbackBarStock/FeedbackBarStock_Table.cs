/*
 * Describes one feedback table to the shared Table base. SetDescription gives it a name, two
 * columns and a one-column key, leaves the id field empty and adds the standard columns.
 * GoFactorySave passes saving on to FeedbackBarStock_Factory.
 */
using System.Data.Common;
using static NormeLin.Base.Feedback.FeedbackBarStock.FeedbackBarStock_Table;

namespace NormeLin.Base.Feedback.FeedbackBarStock
{
    public class FeedbackBarStock_Table : Table<FeedbackBarStock_Row>
    {
        public FeedbackBarStock_Table(SP_DataTable dt) : base(dt) { }
        public FeedbackBarStock_Table() { }

        #region description
        protected override void SetDescription()
        {
            nomTable = global::ed.azm(589200);
            CreateColumn(global::ed.azm(589166), global::ed.azm(589174));
            CreateKey(global::ed.azm(589159));
            sChampId = string.Empty;
            CreateStandardColumn();
        }

        /// <summary>
        /// Exposes the table name and field names as constants that can be used without creating a
        /// table.
        /// </summary>
        public class Description
        {
            public const string Name = "FEEDBACK_BAR_STOCK";

            public static class Fields
            {
                public const string FFC_ID = "FFC_ID";
                public const string FBS_FLG = "FBS_FLG";
                public const string FBS_MSG = "FBS_MSG";
            }
        }

        #endregion

        protected override void GoFactorySave()
        {
            FeedbackBarStock_Factory.Save(this);
        }
    }
}
