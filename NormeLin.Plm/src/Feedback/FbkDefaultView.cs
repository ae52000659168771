/*
 * Builds a sortable, bindable list with one FbkDefaultRow for each feedback type whose id is above
 * 1. Construction stores both tables and fills the list at once. Each row is given the shared
 * default-capacity table and SpDayOfWeek.None, so every row reads from the same table.
 */
namespace NormeLin.Plm.Feedback
{
    using ValvoNia.Base.Collections;
    using ValvoNia.Base.Extensions;
    using NormeLin.Plm.Enums;
    using NormeLin.Plm.Feedback.Feedback_Type;
    using NormeLin.Plm.Feedback.FbkTypDefaultCapacity;

    // =================================================================================================
    // Class: FbkDefaultView
    // =================================================================================================

    public class FbkDefaultView : SortableBindingList<FbkDefaultRow>
    {
        // -------------------------------------------------------------------------------------------------

        private Feedback_Type_Table _feedbackTypeTable;
        private FbkTypDefaultCapacity_Table _fbkTypDefaultCapacityTable;

        // -------------------------------------------------------------------------------------------------

        public Feedback_Type_Table FeedbackTypeTable
        {
            get { return _feedbackTypeTable; }
        }

        // -------------------------------------------------------------------------------------------------
        // Constructor: FbkDefaultView
        // -------------------------------------------------------------------------------------------------

        public FbkDefaultView(Feedback_Type_Table feedbackTypeTable, 
                              FbkTypDefaultCapacity_Table fbkTypDefaultCapacityTable)
        {
            _feedbackTypeTable = feedbackTypeTable;
            _fbkTypDefaultCapacityTable = fbkTypDefaultCapacityTable;

            // The list is filled here, so a new view holds its rows as soon as it is built, with
            // no separate load call.
            Load();
        }

        // -------------------------------------------------------------------------------------------------

        private void Load()
        {
            // Clearing first means the list only ever holds rows from the current pass over the
            // type table.
            this.Clear();

            foreach (Feedback_Type_Row fbkTypRow in _feedbackTypeTable)
            {
                // The id is converted with ToInt32 and passed with the shared capacity table and
                // SpDayOfWeek.None.
                FbkDefaultRow fbkDefaultRow = new FbkDefaultRow(fbkTypRow.FDB_TYP_ID.ToInt32(), 
                                                                _fbkTypDefaultCapacityTable,
                                                                SpDayOfWeek.None);

                // Only ids above 1 are added, so id 1, 0 and negative ids never appear in the list
                // even though a row object is built for them.
                if (fbkTypRow.FDB_TYP_ID.ToInt32() > 1)
                {
                    this.Add(fbkDefaultRow);
                }
            }
        }

        // -------------------------------------------------------------------------------------------------
    }
}
