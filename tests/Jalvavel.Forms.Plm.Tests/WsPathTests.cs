using System;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.DotNetBar;
using NormeLin.Plm.WsPath;
using NormeLin.Plm.WsPathViewView;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class WsPathTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The workstation path screen is a FormStandard, which Mono cannot create, and its Open reads the path from the
        // database: the manager is given the path row as Open leaves it. The parameter tab shows only for a route of
        // type 2, and deleting the formula clears the path's parameters.
        [Fact]
        public void Parameter_tab_follows_the_route_type_and_the_formula_can_be_deleted()
        {
            var paths = new DataTable();
            paths.Columns.Add("WSP_TYP", typeof(object));
            paths.Columns.Add("WSP_PRM", typeof(object));
            DataRow dataRow = paths.Rows.Add(2, new byte[] { 1 });
            var pathRow = (WsPathViewRow)FormatterServices.GetUninitializedObject(typeof(WsPathViewRow));
            typeof(WsPathViewRow).GetField("_wsPathRow", Private).SetValue(pathRow, new WsPath_Row(dataRow));

            var form = (FormWsPath)FormatterServices.GetUninitializedObject(typeof(FormWsPath));
            form.tiParameter = new TabItem();
            var manager = (FormWsPathManager)FormatterServices.GetUninitializedObject(typeof(FormWsPathManager));
            Type type = typeof(FormWsPathManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            typeof(FormWsPathManager).GetField("wsPathRow", Private).SetValue(manager, pathRow);

            Invoke(manager, "CbSelectType_SelectedIndexChanged");
            Assert.True(form.tiParameter.Visible);

            dataRow["WSP_TYP"] = 1;
            Invoke(manager, "CbSelectType_SelectedIndexChanged");
            Assert.False(form.tiParameter.Visible);

            Invoke(manager, "BtnDeleteFormula_Click");
            Assert.Equal(DBNull.Value, dataRow["WSP_PRM"]);
        }

        private static void Invoke(FormWsPathManager manager, string handler)
        {
            typeof(FormWsPathManager).GetMethod(handler, Private).Invoke(manager, new object[] { null, EventArgs.Empty });
        }
    }
}
