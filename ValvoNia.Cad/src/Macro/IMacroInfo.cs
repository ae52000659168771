/*
 * Describes a macro by profile category, name and delta flag, and lists its processes along with
 * one default process.
 */
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro
{
    public interface IMacroInfo
    {
        string ProfileCategory { get; }
        string Name { get; }
        PartMacroInfoProcess[] Processes { get;}
        PartMacroInfoProcess DefaultProcess { get; }
        bool Delta { get; }
    }
}
