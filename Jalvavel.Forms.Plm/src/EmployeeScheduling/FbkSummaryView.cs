/*
 * Builds one FbkSummaryRow per type in feedbackTypeTable for a given year and week. For each type
 * with an id above 1, Fill totals FBD_DUR over the matching rows of the default capacity table. It
 * hands that total, together with the capacity table itself, the year and the week, to the row
 * constructor. The list is filled once in the constructor and is not refreshed afterwards by this
 * class.
 */
using System.Linq;

using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Feedback;
using Feedback_Type = NormeLin.Plm.Feedback.Feedback_Type;
using FbkTypCapacity = NormeLin.Plm.Feedback.FbkTypCapacity;
using FbkTypDefaultCapacity = NormeLin.Plm.Feedback.FbkTypDefaultCapacity;

namespace Jalvavel.Forms.Plm.EmployeeScheduling
{
    public class FbkSummaryView : SortableBindingList<FbkSummaryRow>
    {
        private Feedback_Type.Feedback_Type_Table feedbackTypeTable;

        private FbkTypCapacity.FbkTypCapacity_Table fbkTypCapacityTable;
        private FbkTypDefaultCapacity.FbkTypDefaultCapacity_Table fbkTypDefaultCapacityTable;

        private int year;
        private int week;

        public FbkSummaryView(
            Feedback_Type.Feedback_Type_Table feedbackTypeTable, 
            FbkTypCapacity.FbkTypCapacity_Table fbkTypCapacityTable, 
            FbkTypDefaultCapacity.FbkTypDefaultCapacity_Table fbkTypDefaultCapacityTable,
            int year,
            int week)
        {
            this.feedbackTypeTable = feedbackTypeTable;
            this.fbkTypCapacityTable = fbkTypCapacityTable;
            this.fbkTypDefaultCapacityTable = fbkTypDefaultCapacityTable;
            this.year = year;
            this.week = week;
            this.Fill();
        }

        private void Fill()
        {
            this.Clear();
            foreach (var item in this.feedbackTypeTable)
            {
                // Ids of 1 or below are skipped and get no summary row.
                if (item.FDB_TYP_ID.ToInt32(0) <= 1)
                {
                    continue;
                }
                int num = 0;
                // Select filters the default capacity rows by this id, and num sums their FBD_DUR
                // values as integers. For example, two rows with 4 and 3 give 7, and no match
                // leaves 0.
                var temp = this.fbkTypDefaultCapacityTable.Select("FDB_TYP_ID=" + item.FDB_TYP_ID.ToInt32(0).ToString());
                if (temp.Length > 0)
                {
                    foreach (var item2 in temp)
                    {
                        num += item2.FBD_DUR.ToInt32(0);
                    }
                }
                // Per-week capacity lookup is left to FbkSummaryRow, which receives the whole
                // capacity table along with the year and week.
                FbkSummaryRow fbkSummaryRow = new FbkSummaryRow(item.FDB_TYP_ID.ToInt32(0), this.fbkTypCapacityTable, num, this.year, this.week);
                this.Add(fbkSummaryRow);
            }
        }
    }
}
