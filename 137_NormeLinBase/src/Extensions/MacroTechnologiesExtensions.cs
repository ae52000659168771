using ValvoNia.Base;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin.Base.MacroTechnologies;

namespace NormeLin.Base.Extensions
{
    public static class MacroTechnologiesExtensions
    {
        /// <summary>
        /// Maps the default MacroType onto the Cam3D process. Surfacing becomes Engraving, and the
        /// -1 result or any other value becomes Undefined.
        /// </summary>
        public static Core.Cad.Cam3D.PartMacroProcess GetDefaultCam3DMacroType(this IMacroTechnologies macro)
        {
            switch (macro.GetDefaultMacroType())
            {
                case MacroType.Cut:
                    return Core.Cad.Cam3D.PartMacroProcess.Cut;
                case MacroType.Drill:
                    return Core.Cad.Cam3D.PartMacroProcess.Drill;
                case MacroType.Surfacing:
                    return Core.Cad.Cam3D.PartMacroProcess.Engraving;
                default:
                    return Core.Cad.Cam3D.PartMacroProcess.Undefined;
            }
        }

        /// <summary>
        /// Reports whether the macro allows the given process: Surfacing depends on milling, Cut on
        /// oxycutting, Drill on plasma. Any other value throws.
        /// </summary>
        public static bool CheckMacroType(this IMacroTechnologies macro, MacroType process)
        {
            switch (process)
            {
                case MacroType.Surfacing: return macro.MillingEnabled;
                case MacroType.Cut: return macro.OxycuttingEnabled;
                case MacroType.Drill: return macro.PlasmaEnabled;
                default:
                    throw new System.ArgumentOutOfRangeException("process");
            }
        }

        /// <summary>
        /// A default is returned only when the macro's own default names that technology, the
        /// technology is enabled on the macro, and the matching global Param switch is on.
        /// Otherwise the result is (MacroType)(-1), which callers test as "no default".
        /// </summary>
        public static MacroType GetDefaultMacroType(this IMacroTechnologies macro)
        {
            var macroDefault = macro.Default;

            // A null default fails all three checks and ends in -1.
            if (macro.MillingEnabled && macroDefault.HasValue && macroDefault == Core.Cad.Cam3D.PartMacroInfoProcess.Milling)
            {
                if (Param.MacroMilling)
                    return MacroType.Surfacing;
            }
            if (macro.OxycuttingEnabled && macroDefault.HasValue && macroDefault == Core.Cad.Cam3D.PartMacroInfoProcess.Oxycutting)
            {
                if (Param.MacroOxy)
                    return MacroType.Cut;
            }
            if (macro.PlasmaEnabled && macroDefault.HasValue && macroDefault == Core.Cad.Cam3D.PartMacroInfoProcess.Plasma)
            {
                if (Param.MacroPlasma)
                    return MacroType.Drill;
            }
            return (MacroType)(-1);               
        }
    }
}
