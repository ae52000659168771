using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;
using ElnoRa.Data.Alridex.ProjectManager;
using Jalvavel.Forms.Plm.Ship;
using NormeLin.Base.Project;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class ShippingMainTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The main shipping screen (the shipping-planning screen opens it by its function's type; its standard form cannot be made under Mono, so
        // the manager is built uninitialized over the form's project state selector, project grid, explorer tree and state
        // worker, with its project list).
        private static FormMainShippingManager Screen(out FormMainShipping form, out Project_Table projects)
        {
            form = (FormMainShipping)FormatterServices.GetUninitializedObject(typeof(FormMainShipping));
            // The selector's constructor reads hidden texts; one never shown stands uninitialized.
            form.projectMgrStateFilterSelector = (ProjectManagerStateFilterSelector)FormatterServices.GetUninitializedObject(typeof(ProjectManagerStateFilterSelector));
            // 038's SP_DataGridView is built, but bound in a form it stops at its filter menu (GenerateFilterMenu, no body): an
            // unbuilt one around its grid keeps the test off the grid's bodiless routines.
            form.dgvProjectFilter = (ElnoRa.SP_DataGridView)FormatterServices.GetUninitializedObject(typeof(ElnoRa.SP_DataGridView));
            typeof(ElnoRa.SP_DataGridView).GetField("dataGridView", Private).SetValue(form.dgvProjectFilter, new ElnoRa.SP_DataGridViewX());
            form.shipExplorer = new DbTvShipExplorer();
            form.bgwStateString = new BackgroundWorker();
            var manager = (FormMainShippingManager)FormatterServices.GetUninitializedObject(typeof(FormMainShippingManager));
            System.Type type = manager.GetType();
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            projects = new Project_Table();
            typeof(FormMainShippingManager).GetField("shippingProjectTable", Private).SetValue(manager, projects);
            return manager;
        }

        // A change of the project states: the list keeps its other clauses and takes one state clause (COM_STATUT, the
        // column the projects' state is loaded in) at the end, which the project grid and the explorer tree get alone; an
        // empty selection takes the state clause off again.
        [Fact]
        public void A_state_change_replaces_the_state_clause_of_the_project_filter()
        {
            var manager = Screen(out FormMainShipping form, out Project_Table projects);
            MethodInfo filter = typeof(FormMainShippingManager).GetMethod("FilterProjectsByState", Private);
            projects.Filter = "COM_STATUT IN (0) AND COM_NAM LIKE 'A%'";

            filter.Invoke(manager, new object[] { new[] { DrawingStatus.Estimation, DrawingStatus.AProduire } });
            Assert.Equal("COM_STATUT IN (10,40) ", form.shipExplorer.Filter);
            Assert.Equal("COM_NAM LIKE 'A%' AND COM_STATUT IN (10,40) ", projects.Filter);
            Assert.True(form.projectMgrStateFilterSelector.Enabled);

            filter.Invoke(manager, new object[] { null });
            Assert.Null(form.shipExplorer.Filter);
            Assert.Equal("COM_NAM LIKE 'A%'", projects.Filter);
        }
    }
}
