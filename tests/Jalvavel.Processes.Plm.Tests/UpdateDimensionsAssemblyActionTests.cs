using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.AssemblyAction.Actions;
using NormeLin;
using NormeLin.MySQL;
using NormeLin.Plm.Assembly;
using ValvoNia.Cad;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class UpdateDimensionsAssemblyActionTests
    {
        // Reaches the action's per-assembly step as its batch runs it.
        private sealed class Action : UpdateDimensionsAssemblyAction
        {
            public Action() : base(null) { }
            public (ActionAssemblyRowResult, bool) Apply(Assembly_Row row) => ActionAssemblyRow(row, null, null, "A1", new UpdateDimensionsOptions());
        }

        [Fact]
        public void AnAssemblyThatCannotBeMeasuredHasItsDimensionsResetAndTheTableUnfiltered()
        {
            var dt = new SP_DataTable("ASSEMBLY") { ConnectionObject = new ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            dt.Columns.Add("ASS_ID", typeof(int));
            dt.Columns.Add("ASS_LEN", typeof(double));
            dt.Columns.Add("ASS_WDT", typeof(double));
            dt.Columns.Add("ASS_DEPTH", typeof(double));
            dt.Rows.Add(7, 1000.0, 200.0, 300.0);
            dt.AcceptChanges();
            var table = new Assembly_Table(dt);
            Assembly_Row row = table.GetAllRows()[0];
            LocalSettings.GraphicOptions = new GraphicOptions { Activate3DEngine = true };

            // A bare row: its manager cannot build the assembly's graphics, so the measure fails.
            var (mode, done) = new Action().Apply(row);

            Assert.Equal(ActionAssemblyRowResult.NotUpdated, mode);
            Assert.False(done);
            Assert.Equal(0.0, row.ASS_LEN);
            Assert.Equal(0.0, row.ASS_WDT);
            Assert.Equal(0.0, row.ASS_DEPTH);
            Assert.Equal(string.Empty, table.Filter);
        }
    }
}
