using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using ElnoRa.Data;
using NormeLin.Base.ProfileBizLength;
using Xunit;

namespace Jalvavel.Forms.Base.Tests
{
    public class StandardLengthsTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // A company's stock lengths: id, category, prefix (null for none) and length.
        private static ProfileBizLength_Table Lengths(params object[][] rows)
        {
            var dt = new NormeLin.SP_DataTable("ProfileBizLength") { ConnectionObject = new NormeLin.ConnectionMsSql() };
            dt.Columns.Add("MED_ID", typeof(int));
            dt.Columns.Add("PBL_PRF_CAT", typeof(string));
            dt.Columns.Add("PBL_PRF_PRE", typeof(string));
            dt.Columns.Add("PBL_LEN", typeof(double));
            foreach (object[] row in rows)
            {
                DataRow dataRow = dt.NewRow();
                for (int i = 0; i < row.Length; i++)
                    dataRow[i] = row[i] ?? DBNull.Value;
                dt.Rows.Add(dataRow);
            }
            dt.AcceptChanges();
            return new ProfileBizLength_Table(dt);
        }

        // The standard lengths screen is a FormStandard, which Mono cannot create (user32 GetActiveWindow): its manager
        // runs on a form holding its lengths grid, with the company's lengths its load would have read (their query is a
        // hidden string, see ProfileBizLength_Factory.GetByCPY_ID).
        private static FormStandardLengthsManager Manager(ProfileBizLength_Table lengths)
        {
            var form = (FormStandardLengths)FormatterServices.GetUninitializedObject(typeof(FormStandardLengths));
            form.normeLinGridViewBizLen = new NormeLinGridViewBizLen();
            var manager = (FormStandardLengthsManager)FormatterServices.GetUninitializedObject(typeof(FormStandardLengthsManager));
            Type type = typeof(FormStandardLengthsManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            typeof(FormStandardLengthsManager).GetField("pbl", Private).SetValue(manager, lengths);
            form.normeLinGridViewBizLen.Prepare();
            return manager;
        }

        private static void Call(FormStandardLengthsManager manager, string method, params object[] args)
        {
            try
            {
                typeof(FormStandardLengthsManager).GetMethod(method, Private).Invoke(manager, args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        [Fact]
        public void Each_cell_of_the_list_holds_the_ranges_of_its_category_prefix_and_length_and_the_length_columns_stop_at_their_pictures()
        {
            ProfileBizLength_Table lengths = Lengths(
                new object[] { 1, "I", null, 6000d },
                new object[] { 2, "I", null, 12000d },
                new object[] { 3, "I", "IPE", 6000.0004 },
                new object[] { 4, "H", "HEA", 12000d });
            FormStandardLengthsManager manager = Manager(lengths);

            // What the grid asks for each cell: a length within a thousandth, no prefix read as a row without one.
            Assert.Equal(new[] { 1 }, Cell(manager, "I", "", 6000d));
            Assert.Equal(new[] { 3 }, Cell(manager, "I", "IPE", 6000d));
            Assert.Equal(new[] { 2 }, Cell(manager, "I", "", 12000.0009));
            Assert.Empty(Cell(manager, "H", "HEA", 6000d));
            Assert.Empty(Cell(manager, "H", "", 12000d));

            // The list itself (rebuilt from the table after a save or a cancel) stops at its first length column: its pie
            // pictures are 038's resources, whose name is a hidden string.
            var stop = Assert.Throws<TypeInitializationException>(() => Call(manager, "AfterSaveOrCancel"));
            Assert.Contains("ElnoRa.Properties.Resources.get_ResourceManager", stop.StackTrace);
        }

        // The ranges the screen hands the grid for the cell of a category, prefix and length (its OnGetCellValue).
        private static int[] Cell(FormStandardLengthsManager manager, string category, string prefix, double length)
        {
            var e = new GetCellValueEvent { PrfCat = category, PrfPrefix = prefix, BizLen = length };
            var ranges = (DataView)typeof(FormStandardLengthsManager).GetMethod("NormeLinGridViewBizLen_OnGetCellValue", Private).Invoke(manager, new object[] { null, e });
            return ranges.Cast<DataRowView>().Select(r => (int)r["MED_ID"]).ToArray();
        }

        [Fact]
        public void Deleting_a_category_row_takes_its_lengths_out_of_the_table()
        {
            ProfileBizLength_Table lengths = Lengths(
                new object[] { 1, "I", null, 6000d },
                new object[] { 2, "I", "IPE", 12000d },
                new object[] { 3, "I", null, 12000d },
                new object[] { 4, "H", "HEA", 12000d });
            FormStandardLengthsManager manager = Manager(lengths);
            NormeLinGridViewBizLen grid = manager.Form.normeLinGridViewBizLen;
            grid.AddCatPref("H", "HEA");
            grid.AddCatPref("I", "");
            grid.AddCatPref("I", "IPE");
            // As a click on a row's header selects it.
            grid.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
            grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "I" && (string)r.Cells[1].Value == "").Selected = true;

            Call(manager, "BtnDelCatPre_Click", null, EventArgs.Empty);

            Assert.Equal(new[] { 2, 4 }, lengths.Select(r => (int)r.MED_ID));
            Assert.Equal(new[] { "HEA", "IPE" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value));
        }
    }
}
