// Missing piece of NLF03MacroTools: the 3D part version of its transformation (MacroTools.OnTransform(PartMacro), reached through
// NotchToolProcess.Run(Part)); the class holds only its CAM file version, and no piece shows the 3D one: it throws.
using ValvoNia.Cad.Cam3D.Toolings;
using Jalvavel.Processes.Plm.NotchTool.Macros;

namespace Jalvavel.Processes.Alridex.NotchTool.Macros
{
    public partial class NLF03MacroTools
    {
        protected override bool OnTransform(PartMacro notchMacro) => throw MacroToolsMissing.Lost(nameof(NLF03MacroTools));
    }
}
