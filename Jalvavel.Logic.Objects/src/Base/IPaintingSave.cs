/*
 * Describes a painting record to be saved: identifier, name, thickness, a unitary-bundle flag,
 * three symmetry flags, and a tooling part type and status, each readable and writable.
 */
using ZalneBex.Enums.Base;

namespace Jalvavel.Logic.Objects.Base
{
    public interface IPaintingSave : ILogicObject
    {
        int Id { get; set; }
        string Name { get; set; }
        double Thickness { get; set; }
        bool UnitaryBundle { get; set; }
        bool SymmetryX { get; set; }
        bool SymmetryY { get; set; }
        bool SymmetryXY { get; set; }
        ToolingPartType ToolingPartType { get; set; }
        ToolingStatus ToolingStatus { get; set; }
    }
}
