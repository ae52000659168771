using System;
using System.Reflection;
using System.Runtime.Serialization;
using ElnoRa;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Analysis.Employee;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class AnalysisEmployeeHistoTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The employee activity history (opened by the employees feedback screen for an activity row; its base reads
        // users from the database, so the manager is built uninitialized on a form holding its grid) builds its columns
        // on the form's grid, first the assignment dates, whose format takes the program's culture (Variables.Culture:
        // the language list is a hidden string): it stops there, before any column is added.
        [Fact]
        public void The_history_columns_stop_at_the_culture_of_the_assignment_dates()
        {
            var form = (FormEmployeeActivityHisto)FormatterServices.GetUninitializedObject(typeof(FormEmployeeActivityHisto));
            // The history form's designer stops where its grid shows its tool bar (038's SP_DataGridView.auy, no body), and
            // a built grid bound in a form stops at its filter menu (GenerateFilterMenu, no body): an unbuilt one around its
            // inner grid keeps the test off those bodiless routines.
            var grid = (SP_DataGridView)FormatterServices.GetUninitializedObject(typeof(SP_DataGridView));
            typeof(SP_DataGridView).GetField("dataGridView", Private).SetValue(grid, new SP_DataGridViewX());
            typeof(SP_DataGridView).GetField("editMode", Private).SetValue(grid, true);
            typeof(FormHisto).GetField("dgvData", Private).SetValue(form, grid);
            var manager = (FormEmployeeActivityHistoManager)FormatterServices.GetUninitializedObject(typeof(FormEmployeeActivityHistoManager));
            Type type = typeof(FormEmployeeActivityHistoManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);

            var error = Assert.Throws<TargetInvocationException>(() =>
                typeof(FormEmployeeActivityHistoManager).GetMethod("AddColumns", Private).Invoke(manager, new object[] { grid.Columns }));

            Assert.IsType<TypeInitializationException>(error.InnerException);
            Assert.Contains("AddDateTimeInputColumn", error.InnerException.StackTrace);
            Assert.Empty(grid.Columns);
        }
    }
}
