using System.Runtime.Serialization;
using NormeLin.Plm.Drawing_Fbk_Typ;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Feedback;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class FeedbackSchedulingViewRowTests
    {
        // A drawing's feedback durations as Drawing_Fbk_Typ_Factory.GetByDwgId reads them.
        private static Drawing_Fbk_Typ_Table DrawingDurations()
        {
            var dt = new SP_DataTable("T_DRAWING_FBK_TYP");
            dt.Columns.Add("DWG_ID", typeof(int));
            dt.Columns.Add("FDB_TYP_ID", typeof(int));
            dt.Columns.Add("DFB_DUR", typeof(double));
            dt.Rows.Add(3, (int)FeedbackType.Welding, 1 * 3600d);
            dt.Rows.Add(3, (int)FeedbackType.Treatment, 2 * 3600d);
            return new Drawing_Fbk_Typ_Table(dt);
        }

        // The scheduling view reads its rows from the database when built; the row needs only its origin id.
        private static FeedbackSchedulingView View()
        {
            return (FeedbackSchedulingView)FormatterServices.GetUninitializedObject(typeof(FeedbackSchedulingView));
        }

        [Fact]
        public void A_duration_entered_for_a_drawing_feedback_type_updates_the_row_of_that_type()
        {
            Param.PlanTimeEntryFormatMode = PlanTimeEntryFormatModeValues.Hours;
            Drawing_Fbk_Typ_Table durations = DrawingDurations();
            var row = new FeedbackSchedulingViewRow(durations, View(), FeedbackDataIdentifier.Drawing, FeedbackType.Treatment, "Treatment");

            row.Duration = 5;

            Assert.Equal(2, durations.GetDataTable().Rows.Count);
            Assert.Equal(1 * 3600d, durations.GetDataTable().Rows[0]["DFB_DUR"]);
            Assert.Equal(5 * 3600d, durations.GetDataTable().Rows[1]["DFB_DUR"]);
        }
    }
}
