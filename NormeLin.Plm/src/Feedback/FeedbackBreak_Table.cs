using ValvoNia.Base;

namespace NormeLin.Plm.Feedback
{
    /// <summary>
    /// Class managing the collection of FeedbackBreak.
    /// </summary>
    public class FeedbackBreak_Table : Table<FeedbackBreak_Row>
    {
        #region Constants
        /// <summary>
        /// Name of the DataTable. Name used in the base. (inherited)
        /// </summary>
        public new const string TABLE_NAME = "FEEDBACK_BREAK";
        /// <summary>
        /// Field name of unique ID. DataTable primary key. (inherited)
        /// </summary>
        public new const string TABLE_ID = "FBR_ID";
        /// <summary>
        /// Name of table's fields. Field name used in the base.
        /// </summary>

        public const string FBR_NAME = "FBR_NAME";
        /// <summary>
        /// Name of table's fields. Field name used in the base.
        /// </summary>

        public const string FBR_VAL = "FBR_VAL";
        #endregion
        /// <summary>
        /// Constructor with DataTable to enclose. Always add this constructor to public partial class <see cref="SP_DataTable"/>.
        /// </summary>
        /// <param name="dt">Name of the DataTable</param>
        public FeedbackBreak_Table(SP_DataTable dt) : base(dt) { }
        /// <summary>
        /// Constructor for a new DataTable. Always add this constructor to public partial class.
        /// </summary>
        public FeedbackBreak_Table() : base() { }
        /// <summary>
        /// Builds the column layout for this table; the base calls it before any row is added.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = lm.iwe(1353993);
            sChampId = lm.iwe(1354000);

            // Column names are passed in the order they are registered; the key and standard
            // columns are added afterwards.
            CreateColumn(new[] { lm.iwe(1353955), lm.iwe(1353972) });

            // The key is created after the business columns and before the standard columns, so
            // the standard columns are not part of it.
            CreateKey();
            CreateAllStandardColumn();
        }

        protected override void GoFactorySave()
        {
            FeedbackBreak_Factory.Save(this);
        }
        /// <summary>
        /// Creates the row bound to this table and fills its defaults before the base event runs,
        /// so listeners see a fully defaulted row.
        /// </summary>
        protected override void OnAddingNew(System.ComponentModel.AddingNewEventArgs e)
        {
            FeedbackBreak_Row lro = new FeedbackBreak_Row(GetTable());
            e.NewObject = lro;
            lro.SetDefaultValue();
            base.OnAddingNew(e);

            // The row is registered with the table only after the base event has handled it.
            NewRow(lro, false);
        }

    }
}
