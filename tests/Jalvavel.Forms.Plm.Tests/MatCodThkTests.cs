using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using ElnoRa.Data.MatCodThk;
using NormeLin;
using NormeLin.Base.Material_Cod_Thk;
using NormeLin.MySQL;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class MatCodThkTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The company's material/thickness links as Material_Cod_Thk_Factory.GetByCpyId gives them.
        private static Material_Cod_Thk_Table Links(params object[][] rows)
        {
            var dt = new SP_DataTable("MATERIAL_COD_THK") { ConnectionObject = new ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            dt.Columns.Add("MCTH_ID", typeof(int));
            dt.Columns.Add("MAT_COD_ID", typeof(int));
            dt.Columns.Add("MAT_COD_NAM", typeof(string));
            dt.Columns.Add("MCTH_THK", typeof(double));
            foreach (object[] row in rows)
                dt.Rows.Add(row);
            return new Material_Cod_Thk_Table(dt);
        }

        private static string[] Kept(Material_Cod_Thk_Table table)
        {
            return table.GetTable().Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted)
                .Select(r => r["MAT_COD_ID"] + "/" + r["MCTH_THK"]).OrderBy(s => s).ToArray();
        }

        // The screen is a FormStandard, which Mono cannot create: the manager's link between the editor's list
        // and the table it saves is run on the list alone, as AfterOpenAndNew connects it.
        [Fact]
        public void Ticking_and_unticking_in_the_editor_list_adds_and_removes_table_links()
        {
            Material_Cod_Thk_Table table = Links(new object[] { 1, 10, "S235", 8.0 }, new object[] { 2, 11, "S355", 8.0 });
            var manager = (FormMatCodThkManager)FormatterServices.GetUninitializedObject(typeof(FormMatCodThkManager));
            MatCodThkList list = MatCodThkList.CreateFrom(table);
            typeof(FormMatCodThkManager).GetField("matCodThkTable", Private).SetValue(manager, table);
            typeof(FormMatCodThkManager).GetField("matCodThkList", Private).SetValue(manager, list);
            typeof(FormMatCodThkManager).GetMethod("SelectionConnect", Private).Invoke(manager, null);

            list.AddSelection(10, 12.0);
            list.RemoveSelection(11, 8.0);

            Assert.Equal(new[] { "10/12", "10/8" }, Kept(table));
        }
    }
}
