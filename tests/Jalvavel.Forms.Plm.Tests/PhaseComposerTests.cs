using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class PhaseComposerTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static void SetField(object target, string name, object value)
        {
            System.Type type = target.GetType();
            while (type.GetField(name, Private) == null)
                type = type.BaseType;
            type.GetField(name, Private).SetValue(target, value);
        }

        // The phase composer (a FormStandard, which Mono cannot create; its constructor also builds the grid's search
        // columns over the database): when the grid has loaded at assembly launch level, the assembly columns and
        // the entry port show, the part columns and the exit port hide, and the bars switched off for the load are
        // on again.
        [Fact]
        public void A_load_at_assembly_level_shows_the_assembly_columns_only()
        {
            var form = (FormPhaseComposer)FormatterServices.GetUninitializedObject(typeof(FormPhaseComposer));
            // 038's SP_DataGridView is built, but bound in a form it stops at its filter menu (GenerateFilterMenu) and in
            // edit mode at its context-menu entries (created by no piece): an unbuilt one around its inner grid, as
            // ToolStdTests does, keeps the test off those bodiless routines.
            form.dgvPhaseComposer = (ElnoRa.SP_DataGridView)FormatterServices.GetUninitializedObject(typeof(ElnoRa.SP_DataGridView));
            SetField(form.dgvPhaseComposer, "dataGridView", new ElnoRa.SP_DataGridViewX());
            SetField(form.dgvPhaseComposer, "editMode", true);
            foreach (string name in new[] { "Ouvrages", "Port d'entrée", "Port de sortie", "Véhicules", "ArticleColumn1", "ArticleColumn2" })
                form.dgvPhaseComposer.Columns.Add(name, name);
            for (int i = 1; i <= 10; i++)
                form.dgvPhaseComposer.Columns.Add("AssemblageColumn" + i, "A" + i);
            form.tsButtonBar = new DevComponents.DotNetBar.Bar { Enabled = false };
            form.bar1 = new DevComponents.DotNetBar.Bar { Enabled = false };
            var manager = (FormPhaseComposerManager)FormatterServices.GetUninitializedObject(typeof(FormPhaseComposerManager));
            SetField(manager, "form", form);
            // The main window's ribbon panel of the screen, its tools already on (it needs the window to switch them).
            var ribbon = FormatterServices.GetUninitializedObject(typeof(ElnoRa.RibbonToolPanel));
            SetField(ribbon, "enableToolButton", true);
            SetField(manager, "_ribbonToolPanel", ribbon);
            SetField(manager, "_launch", ParamLancement.Assembly);

            typeof(FormPhaseComposerManager).GetMethod("dgvPhaseComposer_LoadDataAutoCompleted", Private)
                .Invoke(manager, new object[] { null, new ElnoRa.LoadDataAutoCompletedEventArgs(null, null, null, null) });

            DataGridViewColumnCollection columns = form.dgvPhaseComposer.Columns;
            Assert.True(columns["Ouvrages"].Visible);
            Assert.True(columns["Port d'entrée"].Visible);
            Assert.False(columns["Port de sortie"].Visible);
            Assert.False(columns["ArticleColumn1"].Visible);
            Assert.False(columns["Véhicules"].Visible);
            Assert.True(columns["AssemblageColumn1"].Visible);
            Assert.True(columns["AssemblageColumn10"].Visible);
            Assert.True(form.bar1.Enabled);
            Assert.True(form.tsButtonBar.Enabled);
        }
    }
}
