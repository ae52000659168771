using System;
using System.Data;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class FeedbackFbkCslRowTests
    {
        // The sign property name, as the row compares it.
        private static string SignProperty()
        {
            return (string)typeof(FeedbackFbkCsl_Row).Assembly
                .GetType("NormeLin.Plm.Feedback.FeedbackFbkCsl.CtyPropName")
                .GetField("Sgn").GetValue(null);
        }

        private static FeedbackFbkCsl_Row Row(object monitorId)
        {
            var table = new DataTable("FFC");
            table.Columns.Add("FFC_MON_ID", typeof(int));
            DataRow dr = table.NewRow();
            dr["FFC_MON_ID"] = monitorId;
            table.Rows.Add(dr);
            return new FeedbackFbkCsl_Row(dr);
        }

        [Fact]
        public void The_sign_is_editable_without_a_monitor_and_read_only_once_a_monitor_is_set()
        {
            string sign = SignProperty();

            Assert.False(Row(DBNull.Value).IsReadOnlyProperty(sign));
            Assert.True(Row(12).IsReadOnlyProperty(sign));
        }
    }
}
