using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using NormeLin;
using NormeLin.Base.PlateBizLen;
using NormeLin.MySQL;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class PlateBizLenTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The company's plate sizes as PlateBizLen_Factory.GetByCpyId gives them (a size without thickness: all thicknesses).
        private static PlateBizLen_Table Sizes(params object[][] rows)
        {
            var dt = new SP_DataTable("PLATE_BIZ_LEN") { ConnectionObject = new ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            dt.Columns.Add("IdPlateBizLen", typeof(int));
            dt.Columns.Add("PLBL_LEN", typeof(double));
            dt.Columns.Add("PLBL_WDT", typeof(double));
            dt.Columns.Add("PLBL_THK", typeof(double));
            dt.Columns.Add("PLBL_ID_CPY", typeof(int));
            foreach (object[] row in rows)
                dt.Rows.Add(row);
            return new PlateBizLen_Table(dt);
        }

        private static string[] Kept(PlateBizLen_Table table)
        {
            return table.GetTable().Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted)
                .Select(r => r["PLBL_LEN"] + "x" + r["PLBL_WDT"] + "/" + r["PLBL_THK"]).OrderBy(s => s).ToArray();
        }

        // The screen is a FormStandard, which Mono cannot create: the manager's link between the editor's copy
        // and the table it saves is run on the copy alone, as AfterOpenAndNew builds and connects it.
        [Fact]
        public void Edits_of_the_editor_copy_reach_the_saved_sizes()
        {
            PlateBizLen_Table table = Sizes(new object[] { 1, 3000.0, 1500.0, DBNull.Value, 5 }, new object[] { 2, 6000.0, 2000.0, 10.0, 5 });
            var manager = (FormPlateBizLenManager)FormatterServices.GetUninitializedObject(typeof(FormPlateBizLenManager));
            PlateBizLenList copy = PlateBizLen_Factory.CreatePlateBizLenListFrom(table);
            typeof(FormPlateBizLenManager).GetField("list_", Private).SetValue(manager, table);
            typeof(FormPlateBizLenManager).GetField("copy_", Private).SetValue(manager, copy);
            typeof(FormPlateBizLenManager).GetMethod("HandleEventsLocal", Private).Invoke(manager, null);

            // A thickness given to the open size replaces its all-thicknesses row; a removed length takes its sizes away.
            copy.AddSelection(3000.0, 1500.0, 8.0);
            copy.RemoveLength(6000.0);

            Assert.Equal(new[] { "3000x1500/8" }, Kept(table));
        }
    }
}
