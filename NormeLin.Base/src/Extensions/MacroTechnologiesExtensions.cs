/*
 * Turns a macro's configured default process into a MacroType and then into a Cam3D
 * PartMacroProcess, and checks whether a macro enables a given process. GetDefaultMacroType does
 * the core work and GetDefaultCam3DMacroType calls it. Both results depend on the macro's enabled
 * flags, its nullable Default and the global Param switches.
 */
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
        /// Maps the default MacroType onto the Cam3D process of the same name, and the
        /// -1 result or any other value becomes Unknown.
        /// </summary>
        public static ValvoNia.Cad.Cam3D.PartMacroProcess GetDefaultCam3DMacroType(this IMacroTechnologies macro)
        {
            switch (macro.GetDefaultMacroType())
            {
                case MacroType.Oxycutting:
                    return ValvoNia.Cad.Cam3D.PartMacroProcess.Oxycutting;
                case MacroType.Plasma:
                    return ValvoNia.Cad.Cam3D.PartMacroProcess.Plasma;
                case MacroType.Milling:
                    return ValvoNia.Cad.Cam3D.PartMacroProcess.Milling;
                default:
                    return ValvoNia.Cad.Cam3D.PartMacroProcess.Unknown;
            }
        }

        /// <summary>
        /// Reports whether the macro allows the given process: Milling depends on milling, Oxycutting on
        /// oxycutting, Plasma on plasma. Any other value throws.
        /// </summary>
        public static bool CheckMacroType(this IMacroTechnologies macro, MacroType process)
        {
            switch (process)
            {
                case MacroType.Milling: return macro.MillingEnabled;
                case MacroType.Oxycutting: return macro.OxycuttingEnabled;
                case MacroType.Plasma: return macro.PlasmaEnabled;
                default:
                    throw new System.ArgumentOutOfRangeException("process");
            }
        }

        /// <summary>
        /// Returns the process named by Default only when the macro enables it and the matching
        /// global Param switch is on. Otherwise, including when Default is null, it returns -1 cast
        /// to MacroType. Example: Default is Plasma and PlasmaEnabled is true, but
        /// Param.MacroPlasma is false, so the result is -1.
        /// </summary>
        public static MacroType GetDefaultMacroType(this IMacroTechnologies macro)
        {
            var macroDefault = macro.Default;

            if (macro.MillingEnabled && macroDefault.HasValue && macroDefault == ValvoNia.Cad.Cam3D.PartMacroInfoProcess.Milling)
            {
                if (ValvoNia.Base.Param.MacroMilling)
                    return MacroType.Milling;
            }
            if (macro.OxycuttingEnabled && macroDefault.HasValue && macroDefault == ValvoNia.Cad.Cam3D.PartMacroInfoProcess.Oxycutting)
            {
                if (ValvoNia.Base.Param.MacroOxy)
                    return MacroType.Oxycutting;
            }
            if (macro.PlasmaEnabled && macroDefault.HasValue && macroDefault == ValvoNia.Cad.Cam3D.PartMacroInfoProcess.Plasma)
            {
                if (ValvoNia.Base.Param.MacroPlasma)
                    return MacroType.Plasma;
            }
            // -1 is not a named member here. GetDefaultCam3DMacroType maps it to Unknown, and
            // SetDefaultMacroType(CCam) treats it as having no usable default.
            return (MacroType)(-1);               
        }
    }
}
