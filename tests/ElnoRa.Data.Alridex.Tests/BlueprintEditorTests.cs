using System.Data;
using System.Linq;
using System.Windows.Forms;
using ElnoRa.Data.Alridex.Blueprints;
using Jalvavel.Processes.Plm.Blueprints;
using NormeLin;
using NormeLin.Plm.Blueprint;
using NormeLin.Plm.Part;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class BlueprintEditorTests
    {
        // The tables' own column descriptions are hidden strings (not in the commit): these take
        // the given columns as they are.
        private class Blueprints : Blueprint_Table
        {
            public Blueprints(SP_DataTable dt) : base(dt) { }
            protected override void SetDescription() { }
        }

        private class Parts : Part_Table
        {
            public Parts(SP_DataTable dt) : base(dt) { }
            protected override void SetDescription() { }
        }

        private static SP_DataTable Rows(string[] columns, params object[][] rows)
        {
            var dt = new SP_DataTable();
            foreach (string column in columns)
                dt.Columns.Add(column, column == "BPR_NAM" ? typeof(string) : typeof(int));
            foreach (object[] row in rows)
                dt.Rows.Add(row);
            return dt;
        }

        private static string[] Shown(BlueprintEditor editor)
        {
            var view = (DataView)((DataGridView)editor.Controls.Find("dgvBlueprints", true).Single()).DataSource;
            return view.Cast<DataRowView>().Select(r => r["BPR_NAM"].ToString()).ToArray();
        }

        [Fact]
        public void A_part_shows_its_own_blueprint_and_NotReload_keeps_it()
        {
            var manager = new BlueprintManager(
                new Blueprints(Rows(new[] { "BPR_ID", "BPR_NAM" }, new object[] { 1, "A-100" }, new object[] { 2, "P-7" })),
                pat: new Parts(Rows(new[] { "PCE_ID", "BPR_ID" }, new object[] { 7, 2 }, new object[] { 8, 1 })));

            using (var editor = new BlueprintEditor())
            {
                editor.Init(manager, BlueprintEditor.OperationMode.SingleManagedPart, 7);
                Assert.Equal(new[] { "P-7" }, Shown(editor));

                editor.Init(manager, BlueprintEditor.OperationMode.NotReload, 8);
                Assert.Equal(new[] { "P-7" }, Shown(editor));
            }
        }
    }
}
