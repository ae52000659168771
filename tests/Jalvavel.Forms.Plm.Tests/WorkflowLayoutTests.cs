using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ElnoRa.Data.Alridex.LayoutGamme;
using NormeLin.Plm.WsPath;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class WorkflowLayoutTests
    {
        private static WsPath_Table Links(params object[][] links)
        {
            var dt = new NormeLin.SP_DataTable("WSP_WS_PATH") { ConnectionObject = new NormeLin.MySQL.ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            dt.Columns.Add("WS1_ID", typeof(object));
            dt.Columns.Add("WS2_ID", typeof(object));
            dt.Columns.Add("WSP_TYP", typeof(object));
            foreach (object[] link in links)
                dt.Rows.Add(link);
            return new WsPath_Table(dt);
        }

        // A route goes on through every link leaving a workstation, except the links of type 99; it ends at a
        // workstation with no other link and at a non-positive id.
        [Fact]
        public void Next_workstations_skip_type_99_links_and_end_where_no_link_leaves()
        {
            WsPath_Table links = Links(
                new object[] { DBNull.Value, 1, 0 },
                new object[] { 1, 2, 0 },
                new object[] { 1, 3, 99 },
                new object[] { 1, 4, 1 },
                new object[] { 2, 5, 0 });

            Assert.Equal(new List<int?> { 2, 4 }, LayoutHelper.GetNextWs(1, links));
            Assert.Equal(new List<int?> { 5 }, LayoutHelper.GetNextWs(2, links));
            Assert.Null(LayoutHelper.GetNextWs(5, links));
            Assert.Null(LayoutHelper.GetNextWs(0, links));
        }

        // A layout holding no workstation has no route, so the production workflow screen finds every route of it
        // valid for subcontracting without marking anything (its standard form cannot be made under Mono, so it is
        // taken uninitialized).
        [Fact]
        public void A_layout_without_workstations_has_no_route_and_is_valid_for_subcontracting()
        {
            WsPath_Table links = Links(new object[] { DBNull.Value, 1, 0 }, new object[] { 1, 2, 0 });
            var form = (FormProductionWorkflow)FormatterServices.GetUninitializedObject(typeof(FormProductionWorkflow));
            using (var layout = new Layout())
            {
                Assert.Empty(LayoutHelper.GetLayoutPaths(layout, links));
                Assert.True(LayoutHelper.AllWsPathForSubContractingAreValidOnThisLayout(form, layout, links));
            }
        }
    }
}
