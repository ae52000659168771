using NormeLin.Plm.WsPath;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class WsPathTableTests
    {
        [Fact]
        public void Only_a_change_of_the_mandatory_flag_counts_as_an_obligatory_link_update()
        {
            var dt = new SP_DataTable("WSP_WS_PATH");
            dt.Columns.Add("WSP_ID", typeof(int));
            dt.Columns.Add("WSP_NAM", typeof(string));
            dt.Columns.Add("WSP_OBL", typeof(int));
            dt.Rows.Add(1, "P1", 0);
            dt.AcceptChanges();
            var paths = new WsPath_Table(dt);

            paths[0].WSP_NAM = "P2";
            Assert.False(paths.IsObligatoryLinkUpdate());

            paths[0].WSP_OBL = 1;
            Assert.True(paths.IsObligatoryLinkUpdate());
        }
    }
}
