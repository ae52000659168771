using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using ElnoRa.Data.Alridex.Subcontracting;
using Jalvavel.Forms.Plm.Subcontracting;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class SubcontractingScreenTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The subcontracting screen (the affair, send-to-production and nesting screens open it on a filter and an id; its
        // standard form cannot be made under Mono, so the manager is built uninitialized over the form's filter selector
        // and filter list).
        private static FormSubContractingManager Screen(out FormSubContracting form)
        {
            form = (FormSubContracting)FormatterServices.GetUninitializedObject(typeof(FormSubContracting));
            form.subcontractingFilterSelector = new SubcontractingFilterSelector();
            form.bsFilter = new BindingSource();
            var manager = (FormSubContractingManager)FormatterServices.GetUninitializedObject(typeof(FormSubContractingManager));
            System.Type type = manager.GetType();
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            return manager;
        }

        // Going back to an element (a search result, the row the screen was opened for): the filter list stands on the row
        // of that id, read in the key column of the filter shown (the project's COM_ID, the fabjob's MEF_ID); an id not
        // there leaves it on the first row and reports not found; with no filter there is no list to search.
        [Fact]
        public void The_filter_list_stands_on_the_row_of_the_id_in_the_key_column_of_the_filter_shown()
        {
            var manager = Screen(out FormSubContracting form);
            MethodInfo select = typeof(FormSubContractingManager).GetMethod("SetCurrentFilterRow", Private);
            var rows = new DataTable();
            rows.Columns.Add("COM_ID", typeof(int));
            rows.Columns.Add("MEF_ID", typeof(int));
            rows.Rows.Add(4, 31);
            rows.Rows.Add(9, 12);
            rows.Rows.Add(12, 40);
            form.bsFilter.DataSource = rows;

            form.subcontractingFilterSelector.Value = SubcontractingFilter.Project;
            Assert.True((bool)select.Invoke(manager, new object[] { 12 }));
            Assert.Equal(2, form.bsFilter.Position);

            form.subcontractingFilterSelector.Value = SubcontractingFilter.Fabjob;
            Assert.True((bool)select.Invoke(manager, new object[] { 12 }));
            Assert.Equal(1, form.bsFilter.Position);

            Assert.False((bool)select.Invoke(manager, new object[] { 77 }));
            Assert.Equal(0, form.bsFilter.Position);

            form.bsFilter.Position = 2;
            form.subcontractingFilterSelector.Value = SubcontractingFilter.None;
            Assert.False((bool)select.Invoke(manager, new object[] { 4 }));
            Assert.Equal(2, form.bsFilter.Position);
        }
    }
}
