using System;
using NormeLin.Base.Link;
using NormeLin.Plm.WsLink;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class WsLinkRowTests
    {
        [Fact]
        public void A_link_id_missing_from_the_link_table_gives_no_direction()
        {
            var links = new SP_DataTable("Link");
            links.Columns.Add("LIN_ID", typeof(int));
            links.PrimaryKey = new[] { links.Columns["LIN_ID"] };
            links.Rows.Add(1);
            links.Schema = true;

            var dt = new SP_DataTable("grp_ws_link");
            dt.Columns.Add("WS_ID", typeof(int));
            dt.Columns.Add("LNK_ID", typeof(int));
            dt.Rows.Add(10, 7);
            dt.Schema = true;
            var wsLinks = new WsLink_Table(dt) { LinkTable = new Link_Table(links) };

            Assert.Equal(DBNull.Value, wsLinks[0].LNK_DIR);
        }
    }
}
