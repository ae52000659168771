using System;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.AssemblyAction.Actions;
using NormeLin;
using NormeLin.MySQL;
using NormeLin.Plm.Assembly;
using ValvoNia.Cad;
using ValvoNia.Services.Cad.Scribing;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class ScribingAssemblyActionTests
    {
        // Reaches the action's per-assembly step as its batch runs it.
        private sealed class Action : AddScribingAssemblyAction
        {
            public Action() : base(null, null) { }
            public (ActionAssemblyRowResult, bool) Apply(Assembly_Row row, object options) => ActionAssemblyRow(row, null, null, "A1", options);
        }

        [Fact]
        public void The_scribing_of_an_assembly_reads_its_model_to_compute_on_and_stops_where_the_plm_database_is_needed()
        {
            var dt = new SP_DataTable("ASSEMBLY") { ConnectionObject = new ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            dt.Columns.Add("ASS_ID", typeof(int));
            dt.Columns.Add("ASS_NAM", typeof(string));
            dt.Rows.Add(7, "A1");
            dt.AcceptChanges();
            Assembly_Row row = new Assembly_Table(dt).GetAllRows()[0];
            LocalSettings.GraphicOptions = new GraphicOptions { Activate3DEngine = true };
            var action = new Action();
            Exception logged = null;
            action.Log += (s, e) => logged = e.Exception;

            var (mode, done) = action.Apply(row, new ScribingComputationOptions());

            // The process runs on the assembly's model, which its row manager reads from the PLM database; that database is not
            // here (its connection settings are hidden strings), so the row is logged and left.
            Assert.Equal(ActionAssemblyRowResult.NotUpdated, mode);
            Assert.False(done);
            Assert.NotNull(logged);
            Assert.Contains("Cam3DAssemblyRowManager.UpdateCam3D", logged.StackTrace);
        }
    }
}
