/*
 * Holds one painting's data as settable values with no logic of their own: a name, an optional
 * thickness, its tooling part type and status, a unitary-bundle flag and three symmetry flags.
 */
using NormeLin.Lib.Enums;

namespace NormeLin.Paintings;

/// Entitat que es correspon amb la taula Painting de la base de dades
public class Painting : IPaintingShared
{
    /// <summary>
    /// Backs the Name property and starts as an empty string rather than null.
    /// </summary>
    private string code = string.Empty;
    private double? thickness;
    private ToolingPartType toolingPartType;
    private ToolingStatus toolingStatus;
    private bool unitaryBundle;
    /// <summary>
    /// All three symmetry flags start as true, so a new Painting reports true for X, Y and XY until
    /// a caller sets them otherwise.
    /// </summary>
    private bool symmetryX = true;
    private bool symmetryY = true;
    private bool symmetryXY = true;

    public string Name
    {
        get => code;
        set => code = value;
    }

    public double? Thickness
    {
        get => thickness;
        set => thickness = value;
    }

    public ToolingPartType ToolingPartType
    {
        get => toolingPartType;
        set => toolingPartType = value;
    }

    public ToolingStatus ToolingStatus
    {
        get => toolingStatus;
        set => toolingStatus = value;
    }

    public bool UnitaryBundle
    {
        get => unitaryBundle;
        set => unitaryBundle = value;
    }

    public bool SymmetryX
    {
        get => symmetryX;
        set => symmetryX = value;
    }

    public bool SymmetryY
    {
        get => symmetryY;
        set => symmetryY = value;
    }

    public bool SymmetryXY
    {
        get => symmetryXY;
        set => symmetryXY = value;
    }
}
