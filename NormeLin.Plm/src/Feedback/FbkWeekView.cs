/*
 * Builds a bindable list of rows for one year and week, one row per feedback type that passes the
 * filters. The constructor stores the three tables and the week, then calls init, which clears the
 * list and walks the feedback types. For each type it sums the durations of its default-capacity
 * rows and passes that sum to a new FbkWeekRow, together with the whole capacity table. A type
 * whose first default row is disabled is kept only if the capacity table holds an entry for that
 * type, week and year.
 */
using System.Linq;

using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Feedback.Feedback_Type;
using NormeLin.Plm.Feedback.FbkTypCapacity;
using NormeLin.Plm.Feedback.FbkTypDefaultCapacity;

namespace NormeLin.Plm.Feedback
{
    public class FbkWeekView : SortableBindingList<FbkWeekRow>
    {
        private Feedback_Type_Table _feedbackTypeTable;

        public Feedback_Type_Table FeedbackTypeTable
        {
            get { return _feedbackTypeTable; }
        }
        private FbkTypCapacity_Table _fbkTypCapacityTable;
        private FbkTypDefaultCapacity_Table _fbkTypDefaultCapacityTable;
        private int _year;
        private int _week;
        public FbkWeekView(Feedback_Type_Table feedbackTypeTable, FbkTypCapacity_Table fbkTypCapacityTable
            , FbkTypDefaultCapacity_Table fbkTypDefaultCapacityTable, int year, int week)
        {
            _feedbackTypeTable = feedbackTypeTable;
            _fbkTypCapacityTable = fbkTypCapacityTable;
            _fbkTypDefaultCapacityTable = fbkTypDefaultCapacityTable;
            _year = year;
            _week = week;

            init();
        }

        private void init()
        {
            int curDur;
            this.Clear();

            foreach (Feedback_Type_Row fbkTypeRow in _feedbackTypeTable)
            {
                Feedback_Type_Row fbkTypeRowLambda = fbkTypeRow;
                curDur=0;

                // Ids of 1 or less are skipped, including ids that fail to convert and so read as
                // 0.
                if (fbkTypeRowLambda.FDB_TYP_ID.ToInt32(0) <= 1)
                    continue;

                // The filter string is built from the id, so id 5 gives "FDB_TYP_ID=5"; two
                // matching rows with FBD_DUR 60 and 30 give curDur 90.
                FbkTypDefaultCapacity_Row[] defTypRows = _fbkTypDefaultCapacityTable.Select("FDB_TYP_ID=" + fbkTypeRow.FDB_TYP_ID.ToInt32(0));
                if (defTypRows.Length > 0)
                {
                    foreach (FbkTypDefaultCapacity_Row defTypRow in defTypRows)
                    {
                        curDur += defTypRow.FBD_DUR.ToInt32(0);
                    }
                }
                // Only the first default row's enabled flag is checked, and a type with no default
                // rows is added with curDur 0.
                if (defTypRows.Length != 0 &&
                    !defTypRows.FirstOrDefault().FBD_ENABLED.ToBoolean())
                {
                    // default disabled
                    if (
                        !_fbkTypCapacityTable.Any(
                            f =>
                            f.FDB_TYP_ID.ToInt32(0) == fbkTypeRowLambda.FDB_TYP_ID.ToInt32(0)
                            && f.FBT_WEEK.ToInt32(0) == _week && f.FBT_YEAR.ToInt32(0) == _year))
                    {
                        // add only on capacity present
                        continue;
                    }
                }

                FbkWeekRow row = new FbkWeekRow(fbkTypeRowLambda.FDB_TYP_ID.ToInt32(0), _fbkTypCapacityTable, curDur, _year, _week);
                this.Add(row);
            }
        }
    }
}
