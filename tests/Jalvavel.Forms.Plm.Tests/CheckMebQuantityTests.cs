using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Select_Part;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class CheckMebQuantityTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The dialog in which the user picks each part's fabrication record (taken without its constructor, which lays
        // out the whole dialog) lists, under the part chosen above, the records of that part at its place in the
        // selection: the part at place 2, of which one piece is taken, shows the record of place 2.
        [Fact]
        public void The_records_listed_are_those_of_the_chosen_part_at_its_place_in_the_selection()
        {
            var form = (FormCheckMebQuantity)FormatterServices.GetUninitializedObject(typeof(FormCheckMebQuantity));
            form.bsFabDetTable = new BindingSource();
            var records = new DataTable("FABDET");
            foreach (string column in new[] { "DWG_ID", "ASS_ID", "PCE_ID", "PRE_ID", "SPA_ORD" })
                records.Columns.Add(column, typeof(int));
            records.Columns.Add("MEF_NAM", typeof(string));
            records.Rows.Add(10, 20, 30, 40, 1, "Place 1");
            records.Rows.Add(10, 20, 30, 40, 2, "Place 2");
            form.bsFabDetTable.DataSource = records;

            var parts = new DataTable("SELECT_PART");
            foreach (string column in new[] { "DWG_ID", "ASS_ID", "PCE_ID", "PRE_ID", "SPA_ORD", "SLC_QTY" })
                parts.Columns.Add(column, typeof(int));
            parts.Rows.Add(10, 20, 30, 40, 2, 1);

            var manager = (FormCheckMebQuantityManager)FormatterServices.GetUninitializedObject(typeof(FormCheckMebQuantityManager));
            System.Type type = typeof(FormCheckMebQuantityManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            typeof(FormCheckMebQuantityManager).GetField("currentSelectPartRow", Private).SetValue(manager, new Select_Part_Row(parts.Rows[0]));
            typeof(FormCheckMebQuantityManager).GetField("fabDetTable", Private).SetValue(manager, FormatterServices.GetUninitializedObject(typeof(Fabdet_Table)));

            typeof(FormCheckMebQuantityManager).GetMethod("ManageFilter", Private).Invoke(manager, null);

            Assert.Equal(new[] { "Place 2" }, form.bsFabDetTable.Cast<DataRowView>().Select(r => (string)r["MEF_NAM"]).ToArray());
        }
    }
}
