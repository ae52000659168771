using System;
using NormeLin;
using NormeLin.MySQL;
using NormeLin.Plm.WsPath;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class WorkstationPathCheckerTests
    {
        // Workstation path rows: from WS1_ID to WS2_ID, an empty WS2_ID ending the routing.
        private static WsPath_Table Paths(params object[][] rows)
        {
            var dt = new SP_DataTable("WSP_WS_PATH") { ConnectionObject = new ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("WS1_ID", typeof(int));
            dt.Columns.Add("WS2_ID", typeof(int));
            int id = 1;
            foreach (object[] row in rows)
                dt.Rows.Add(id++, row[0], row[1]);
            return new WsPath_Table(dt);
        }

        [Fact]
        public void A_workstation_passes_only_when_one_of_its_paths_reaches_an_end()
        {
            using (var checker = new WorkstationPathChecker(Paths(
                new object[] { 1, 2 }, new object[] { 2, 3 }, new object[] { 2, 1 }, new object[] { 3, DBNull.Value },
                new object[] { 5, 6 }, new object[] { 6, 5 })))
            {
                Assert.True(checker.Check(1));
                Assert.True(checker.Check(3));
                // 5 and 6 only lead to each other; 7 leads nowhere.
                Assert.False(checker.Check(5));
                Assert.False(checker.Check(7));
            }
        }
    }
}
