using NormeLin.Lib.Enums;

namespace NormeLin.Lib.Extensions;

public static partial class ProfileExtensions
{
    /// <summary>
    /// The shape of a category, by the group it stands in: bent channels, angles and Z beams keep
    /// their section's shape, the other bent profiles are bent plates; unit, linear and square
    /// meter elements and custom profiles have no known shape.
    /// </summary>
    public static ProfileShape ToShape(this ProfileCategory category) => category switch
    {
        ProfileCategory.CChannel or ProfileCategory.StandardChannel or ProfileCategory.BentChannel => ProfileShape.U,
        ProfileCategory.IBeam or ProfileCategory.StandardIBeam or ProfileCategory.WeldedIBeam => ProfileShape.I,
        ProfileCategory.Angle or ProfileCategory.BentAngle => ProfileShape.L,
        ProfileCategory.RectangularTube or ProfileCategory.Pipe or ProfileCategory.BoxGirder => ProfileShape.Tube,
        ProfileCategory.RoundBar or ProfileCategory.RectangularBar or ProfileCategory.HexagonalBar => ProfileShape.Bar,
        ProfileCategory.TBeam or ProfileCategory.StandardTBeam => ProfileShape.T,
        ProfileCategory.Plate or ProfileCategory.TreadPlate or ProfileCategory.GratingPlate => ProfileShape.Plate,
        ProfileCategory.Flat or ProfileCategory.BulbFlat => ProfileShape.Flat,
        ProfileCategory.ZBeam or ProfileCategory.BentZBeam => ProfileShape.Z,
        ProfileCategory.HatProfile or ProfileCategory.E1BentProfile or ProfileCategory.E2BentProfile
            or ProfileCategory.WBentProfile or ProfileCategory.CcBentChannel or ProfileCategory.ZzBentProfile
            or ProfileCategory.CwBentProfile or ProfileCategory.CuBentProfile => ProfileShape.BentPlate,
        _ => ProfileShape.Unknown
    };

    /// <summary>
    /// Plates and bent plates are cut as plates; every other known shape is a beam.
    /// </summary>
    public static ProfileType ToType(this ProfileShape shape) => shape switch
    {
        ProfileShape.Unknown => ProfileType.Unknown,
        ProfileShape.Plate or ProfileShape.BentPlate => ProfileType.Plate,
        _ => ProfileType.Beam
    };
}
