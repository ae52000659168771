/*
 * Extension methods classify a ProfileCategory: the type and plate checks go through its shape,
 * while the tube and welded-beam checks each match exactly two categories.
 */
using NormeLin.Lib.Enums;

namespace NormeLin.Lib.Extensions;

public static partial class ProfileExtensions
{
    public static ProfileType ToType(this ProfileCategory category) => ToType(category.ToShape());
    public static bool IsBeam(this ProfileCategory category) => category.ToType() == ProfileType.Beam;
    public static bool IsPlate(this ProfileCategory category)
        => category.ToShape() == ProfileShape.Plate;
    /// <summary>
    /// Solid RectangularBar passes alongside hollow RectangularTube; IsRoundTube likewise accepts
    /// RoundBar.
    /// </summary>
    public static bool IsRectangularTube(this ProfileCategory category) => category == ProfileCategory.RectangularTube || category == ProfileCategory.RectangularBar;
    public static bool IsRoundTube(this ProfileCategory category) => category == ProfileCategory.Pipe || category == ProfileCategory.RoundBar;
    public static bool IsWeldedBeam(this ProfileCategory category) => category == ProfileCategory.WeldedIBeam || category == ProfileCategory.BoxGirder;
}
