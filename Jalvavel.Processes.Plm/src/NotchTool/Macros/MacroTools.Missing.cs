// Missing pieces of the notch macro tools: MacroTools declares the transformation of a 3D part's notch macro (OnTransform(PartMacro),
// which NotchToolProcess.Run(Part) reaches through Transform), and these classes hold only their CAM file versions
// (OnTransform(CCam, CamMacro)). No piece shows how a 3D part's notch is laid out with the tools: each throws.
using System;
using ValvoNia.Cad.Cam3D.Toolings;

namespace Jalvavel.Processes.Plm.NotchTool.Macros
{
    public partial class NLI03MacroTools
    {
        protected override bool OnTransform(PartMacro notchMacro) => throw MacroToolsMissing.Lost(nameof(NLI03MacroTools));
    }

    public partial class NRF01MacroTools
    {
        protected override bool OnTransform(PartMacro notchMacro) => throw MacroToolsMissing.Lost(nameof(NRF01MacroTools));
    }

    public partial class NRF03MacroTools
    {
        protected override bool OnTransform(PartMacro notchMacro) => throw MacroToolsMissing.Lost(nameof(NRF03MacroTools));
    }

    public partial class NRI01MacroTools
    {
        protected override bool OnTransform(PartMacro notchMacro) => throw MacroToolsMissing.Lost(nameof(NRI01MacroTools));
    }

    public partial class NRI03MacroTools
    {
        protected override bool OnTransform(PartMacro notchMacro) => throw MacroToolsMissing.Lost(nameof(NRI03MacroTools));
    }

    internal static class MacroToolsMissing
    {
        internal static NotImplementedException Lost(string name)
        {
            return new NotImplementedException(name + ".OnTransform(PartMacro): the 3D part version did not come with the commit.");
        }
    }
}
