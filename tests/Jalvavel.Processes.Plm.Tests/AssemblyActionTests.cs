using System.Data;
using Jalvavel.Processes.Plm.AssemblyAction.Actions;
using NormeLin.Plm.Assembly;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class AssemblyActionTests
    {
        [Fact]
        public void CheckAssemblyRow_OffersScribingOnlyToAssembliesCheckedAsAssemblies()
        {
            // The check state as the assembly query gives it (Assembly_Row.ASS_CHK reads the PCE_CHK column).
            var table = new DataTable();
            table.Columns.Add("PCE_CHK", typeof(int));
            table.Rows.Add((int)PartCheckState.PartAssembly);
            table.Rows.Add((int)PartCheckState.UnChecked);

            Assert.True(AddScribingAssemblyAction.CheckAssemblyRow(new Assembly_Row(table.Rows[0])));
            Assert.False(AddScribingAssemblyAction.CheckAssemblyRow(new Assembly_Row(table.Rows[1])));
        }
    }
}
