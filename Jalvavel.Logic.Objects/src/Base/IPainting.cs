/*
 * A painting with a thickness, a unitary bundle flag, symmetry flags on X, Y and XY, tooling part
 * types and a tooling status.
 */
using ZalneBex.Enums.Base;

namespace Jalvavel.Logic.Objects.Base;

public interface IPainting : ILogicObject
{
    int Id { get; set; }
    string Name { get; set; }
    string Description { get; set; }
    double Thickness { get; set; }
    bool UnitaryBundle { get; set; }
    bool SymmetryX { get; set; }
    bool SymmetryY { get; set; }
    bool SymmetryXY { get; set; }
    ToolingPartType PartTypes { get; set; }
    ToolingStatus ToolingStatus { get; set; }
}
