using System;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartTool;

namespace Jalvavel.Processes.Plm.AssemblyAction.Actions
{
    // Written here: the per-assembly step did not come with the class. Its work is 055's ComputeScribingProcess run on the
    // assembly with the ScribingComputationOptions (as ComputeErectionMarksProcess runs it), and that process is out of 055's build.
    public partial class AddScribingAssemblyAction
    {
        protected override (ActionAssemblyRowResult, bool) ActionAssemblyRow(Assembly_Row assemblyRow, Part_Table partTable, PartTool_Table parttoolTable, string checkedElementName, object param)
        {
            throw new NotSupportedException("AddScribingAssemblyAction: 055's ComputeScribingProcess is out of the build");
        }
    }
}
