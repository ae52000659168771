using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Plm.Nesting;
using NormeLin.Plm.Fabjob;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class ImbricationTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The bar nesting screen (its Function names FormImbricationManager) as it stands once a job is opened: its job grid
        // with the given rows (MEF_STA, MEF_DORREVIK, MEF_DORREVIK_MIN), the opened job (id 1) and the job and nesting functions.
        // The form is a FormStandard, which Mono cannot create, and the manager's parameterless constructor is in no piece: both
        // are taken without their constructors, the grid an unbuilt one around its inner grid, the buttons the menu's own.
        private static FormImbrication Screen(bool readOnly, params int[][] jobs)
        {
            var dt = new DataTable("FABJOB");
            foreach (var column in new[] { "MEF_ID", "MEF_STA", "MEF_DORREVIK", "MEF_DORREVIK_MIN", "MEF_PCS" })
                dt.Columns.Add(column, typeof(int));
            var rows = new BindingList<Fabjob_Row>();
            for (int i = 0; i < jobs.Length; i++)
                rows.Add(new Fabjob_Row(dt.Rows.Add(i + 1, jobs[i][0], jobs[i][1], jobs[i][2], 0)));
            var inner = new ElnoRa.SP_DataGridViewX { AutoGenerateColumns = false, BindingContext = new BindingContext() };
            inner.Columns.Add(new DataGridViewTextBoxColumn { Name = "MEF_ID", DataPropertyName = "MEF_ID" });
            inner.DataSource = rows;
            inner.ClearSelection();
            foreach (DataGridViewRow row in inner.Rows)
                row.Selected = true;
            var grid = (ElnoRa.SP_DataGridView)FormatterServices.GetUninitializedObject(typeof(ElnoRa.SP_DataGridView));
            typeof(ElnoRa.SP_DataGridView).GetField("dataGridView", Private).SetValue(grid, inner);
            typeof(ElnoRa.SP_DataGridView).GetField("editMode", Private).SetValue(grid, true);

            var form = (FormImbrication)FormatterServices.GetUninitializedObject(typeof(FormImbrication));
            form.dgvMef = grid;
            form.btnSendToProduction = new ButtonItem(); form.btnSendToProductionRub = new ButtonItem();
            form.btnExport = new ButtonItem(); form.btnExportRub = new ButtonItem();
            form.btnControl = new ButtonItem(); form.btnRecalcTimes = new ButtonItem();
            form.btnControlMef = new ButtonItem(); form.btnCheckPart = new ButtonItem();
            form.btnAction = new ButtonItem(); form.btnActionRub = new ButtonItem();
            form.btnSaveMef = new ButtonItem();

            var manager = (FormImbricationManager)FormatterServices.GetUninitializedObject(typeof(FormImbricationManager));
            System.Type type = typeof(FormImbricationManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            typeof(FormImbricationManager).GetField("fabjobElement", Private).SetValue(manager, new Element("J1", 1));
            typeof(FormImbricationManager).GetField("fabjobFunction", Private).SetValue(manager, new Function());
            typeof(FormImbricationManager).GetField("nestingFunction", Private).SetValue(manager, new Function());
            type = typeof(FormImbricationManager);
            while (type.GetField("isReadOnly", Private) == null)
                type = type.BaseType;
            type.GetField("isReadOnly", Private).SetValue(manager, readOnly);

            typeof(FormImbricationManager).GetMethod("VisibilityButton", Private).Invoke(manager, null);
            return form;
        }

        // Opening a validated job locks its checks, its time recalculation, its export and action and its sending to production;
        // it can still be saved. One archived job in a selection of two locks them for the whole selection in the same way. (A
        // selection with no validated or archived job goes on to the production licence check, which Mono cannot reach: VelviLor's
        // Sentinel library is Windows-only.)
        [Fact]
        public void A_validated_or_archived_job_locks_checks_export_and_sending()
        {
            var validated = Screen(true, new[] { (int)DrawingStatus.AProduire, 0, 0 });
            var selection = Screen(false, new[] { (int)DrawingStatus.Nested, 0, 0 }, new[] { (int)DrawingStatus.Archive, 0, 0 });

            foreach (var form in new[] { validated, selection })
            {
                Assert.False(form.btnControl.Enabled);
                Assert.False(form.btnControlMef.Enabled);
                Assert.False(form.btnCheckPart.Enabled);
                Assert.False(form.btnRecalcTimes.Enabled);
                Assert.False(form.btnSendToProduction.Enabled);
                Assert.False(form.btnSendToProductionRub.Enabled);
                Assert.False(form.btnExport.Enabled);
                Assert.False(form.btnExportRub.Enabled);
                Assert.False(form.btnAction.Enabled);
                Assert.False(form.btnActionRub.Enabled);
                Assert.True(form.btnSaveMef.Enabled);
            }
        }
    }
}
