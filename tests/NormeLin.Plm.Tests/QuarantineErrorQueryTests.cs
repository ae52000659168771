using System;
using NormeLin.Plm.Feedback.FeedbackFbkRaw;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class QuarantineErrorQueryTests
    {
        [Fact]
        public void Every_branch_of_the_quarantine_query_reads_the_same_columns_for_the_chosen_workstation_and_type()
        {
            string query = FeedbackFbkRaw_Factory.GetNewQuarantineErrorQry(true, "AND ffr.FBK_TYP_FBK = 48 ", "ORDER BY ffr.FFR_DAT_FIN DESC");

            string[] branches = query.Split(new[] { "UNION" + Environment.NewLine }, StringSplitOptions.None);

            Assert.Equal(4, branches.Length);
            Assert.All(branches, branch => Assert.StartsWith("SELECT ffr.*, ws.*", branch));
            Assert.All(branches, branch => Assert.Contains("AND ffr.FBK_TYP_FBK = 48", branch));
            Assert.All(branches, branch => Assert.Contains("AND ws.WS_ID = @wsId", branch));
        }
    }
}
