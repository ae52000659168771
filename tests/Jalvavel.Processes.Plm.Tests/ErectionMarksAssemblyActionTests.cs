using System.Data;
using Jalvavel.Processes.Plm.AssemblyAction.Actions;
using NormeLin.Plm.Assembly;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class ErectionMarksAssemblyActionTests
    {
        [Fact]
        public void CheckAssemblyRow_OffersErectionMarksOnlyToAssembliesCheckedWithWarnings()
        {
            // The check state as the assembly query gives it (Assembly_Row.ASS_CHK reads the PCE_CHK column).
            var table = new DataTable();
            table.Columns.Add("PCE_CHK", typeof(int));
            table.Rows.Add((int)PartCheckState.Warning);
            table.Rows.Add((int)PartCheckState.ErrorsAndWarnings);
            table.Rows.Add((int)PartCheckState.CheckedAndValid);

            Assert.True(AddErectionMarksAssemblyAction.CheckAssemblyRow(new Assembly_Row(table.Rows[0])));
            Assert.True(AddErectionMarksAssemblyAction.CheckAssemblyRow(new Assembly_Row(table.Rows[1])));
            Assert.False(AddErectionMarksAssemblyAction.CheckAssemblyRow(new Assembly_Row(table.Rows[2])));
        }
    }
}
