/*
 * Reports whether milling, oxycutting and plasma are enabled, and gives an optional default
 * PartMacroInfoProcess that may be null.
 */
using System;
using ValvoNia.Cad.Cam3D;

namespace NormeLin.Base.MacroTechnologies
{
    public interface IMacroTechnologies
    {
        Boolean MillingEnabled { get; }
        Boolean OxycuttingEnabled { get; }
        Boolean PlasmaEnabled { get; }

        PartMacroInfoProcess? Default { get; }
    }
}
