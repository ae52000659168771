using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Jalvavel.Forms.Plm.Nesting;
using NormeLin.Plm.Fabdet;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class NestingFabJobTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // When the add-parts dialog reports the parts it added to the job, the job screen shows them: the grid's earlier
        // selection is cleared and every row whose LMF_ID is one of the added parts' is selected. (The form is a
        // FormStandard, which Mono cannot create, and the manager's constructor names its grid's columns under names no
        // query gives: both are taken without their constructors, the grid an unbuilt one around its inner grid.)
        [Fact]
        public void Parts_added_by_the_dialog_are_the_ones_selected_in_the_job()
        {
            var dt = new DataTable("FABDET");
            dt.Columns.Add("LMF_ID", typeof(int));
            var parts = new BindingList<Fabdet_Row>();
            for (int id = 1; id <= 3; id++)
                parts.Add(new Fabdet_Row(dt.Rows.Add(id)));
            var inner = new ElnoRa.SP_DataGridViewX { AutoGenerateColumns = false, BindingContext = new BindingContext() };
            inner.Columns.Add(new DataGridViewTextBoxColumn { Name = "LMF_ID", DataPropertyName = "LMF_ID" });
            inner.DataSource = parts;
            var grid = (ElnoRa.SP_DataGridView)FormatterServices.GetUninitializedObject(typeof(ElnoRa.SP_DataGridView));
            typeof(ElnoRa.SP_DataGridView).GetField("dataGridView", Private).SetValue(grid, inner);
            typeof(ElnoRa.SP_DataGridView).GetField("editMode", Private).SetValue(grid, true);
            var form = (FormFabJob)FormatterServices.GetUninitializedObject(typeof(FormFabJob));
            form.dgvComposition = grid;
            var manager = (FormFabJobManager)FormatterServices.GetUninitializedObject(typeof(FormFabJobManager));
            System.Type type = typeof(FormFabJobManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            Assert.Equal(3, grid.Rows.Count);
            grid.Rows[0].Selected = true;

            // The rows the dialog added, as Fabdet_Factory.AddToFabjob gives them back: rows of their own.
            var added = new List<Fabdet_Row> { new Fabdet_Row(dt.Clone().Rows.Add(2)), new Fabdet_Row(dt.Clone().Rows.Add(3)) };
            typeof(FormFabJobManager).GetMethod("AddFabDet_FabDetRowsUpdated", Private).Invoke(manager, new object[] { null, added });

            Assert.False(grid.Rows[0].Selected);
            Assert.True(grid.Rows[1].Selected);
            Assert.True(grid.Rows[2].Selected);
        }

        // With adding rows on, the job's grid ends with its empty new-row placeholder, which holds no part: the parts the
        // dialog reports are still selected, and the placeholder is passed over.
        [Fact]
        public void Parts_added_by_the_dialog_are_selected_past_the_new_row_placeholder()
        {
            var dt = new DataTable("FABDET");
            dt.Columns.Add("LMF_ID", typeof(int));
            var parts = new BindingList<Fabdet_Row> { AllowNew = true };
            for (int id = 1; id <= 2; id++)
                parts.Add(new Fabdet_Row(dt.Rows.Add(id)));
            var inner = new ElnoRa.SP_DataGridViewX { AutoGenerateColumns = false, AllowUserToAddRows = true, BindingContext = new BindingContext() };
            inner.Columns.Add(new DataGridViewTextBoxColumn { Name = "LMF_ID", DataPropertyName = "LMF_ID" });
            inner.DataSource = parts;
            var grid = (ElnoRa.SP_DataGridView)FormatterServices.GetUninitializedObject(typeof(ElnoRa.SP_DataGridView));
            typeof(ElnoRa.SP_DataGridView).GetField("dataGridView", Private).SetValue(grid, inner);
            typeof(ElnoRa.SP_DataGridView).GetField("editMode", Private).SetValue(grid, true);
            var form = (FormFabJob)FormatterServices.GetUninitializedObject(typeof(FormFabJob));
            form.dgvComposition = grid;
            var manager = (FormFabJobManager)FormatterServices.GetUninitializedObject(typeof(FormFabJobManager));
            System.Type type = typeof(FormFabJobManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            Assert.True(grid.Rows[2].IsNewRow);

            var added = new List<Fabdet_Row> { new Fabdet_Row(dt.Clone().Rows.Add(2)) };
            typeof(FormFabJobManager).GetMethod("AddFabDet_FabDetRowsUpdated", Private).Invoke(manager, new object[] { null, added });

            Assert.False(grid.Rows[0].Selected);
            Assert.True(grid.Rows[1].Selected);
        }
    }
}
