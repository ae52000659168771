/*
 * Classifies a profile by cross-section shape and forming method, each member carrying a
 * human-readable Description that can be read through System.ComponentModel. It is a plain enum,
 * not flags, so a value names one category rather than a combination. Values are explicit and run
 * without gaps from 0 to 34, grouped by shape family. The last entries cover items counted per
 * piece, per length or per area, and custom shapes.
 */
using System.ComponentModel;

namespace NormeLin.HttpServices.Profiles.Dto;

public enum ProfileCategoryDto
{
    /// <summary>
    /// Zero is the enum default, so an uninitialized category reads as CChannel; this enum has no
    /// Unknown member to catch unset values.
    /// </summary>
    [Description("UPE or C like, hot rolled, with parallel and straight flanges")]
    CChannel = 0,

    [Description("UPN like, hot rolled, with tapered flanges")]
    StandardChannel = 1,

    [Description("UPAF like, cold rolled, bent U profiles")]
    BentChannel = 2,

    /// <summary>
    /// Hot-rolled, tapered and welded variants of one shape sit in adjacent values, e.g. IBeam 3,
    /// StandardIBeam 4, WeldedIBeam 5.
    /// </summary>
    [Description("IPE like, hot rolled, with parallel and straight flanges")]
    IBeam = 3,

    [Description("IPN like, hot rolled, with tapered flanges")]
    StandardIBeam = 4,

    [Description("Welded beam (PRS)")]
    WeldedIBeam = 5,

    [Description("L shape angles, hot rolled")]
    Angle = 6,

    [Description("Bent angles, cold rolled")]
    BentAngle = 7,

    [Description("Rectangular or squared tubes")]
    RectangularTube = 8,

    [Description("Pipes, round tubes")]
    Pipe = 9,

    [Description("Welded box girders")]
    BoxGirder = 10,

    [Description("Round bar")]
    RoundBar = 11,

    [Description("Squared or rectangular bar")]
    RectangularBar = 12,

    [Description("Hexagonal bar")]
    HexagonalBar = 13,

    [Description("Half IPE like, hot rolled, with straight flanges")]
    TBeam = 14,

    [Description("Half IPN like, hot rolled, with tapered flanges")]
    StandardTBeam = 15,

    [Description("Plates or sheets")]
    Plate = 16,

    [Description("Tread plates, for checkered or diamond or teardrop plates")]
    TreadPlate = 17,

    [Description("Grating plates")]
    GratingPlate = 18,

    [Description("Standard flats")]
    Flat = 19,

    [Description("Bulb flats")]
    BulbFlat = 20,

    [Description("Z hot rolled profiles, with straight flanges")]
    ZBeam = 21,

    [Description("Z cold rolled profiles, bent Z profile")]
    BentZBeam = 22,

    [Description("Hat steel profiles, omega like")]
    HatProfile = 23,

    [Description("Bent profiles, E1 like (2 folds)")]
    E1BentProfile = 24,

    [Description("Bent profiles, E2 like (3 folds)")]
    E2BentProfile = 25,

    [Description("Bent profiles, W like")]
    WBentProfile = 26,

    [Description("Bent CC profiles")]
    CcBentChannel = 27,

    [Description("Bent profiles, ZZ like")]
    ZzBentProfile = 28,

    [Description("Bent profiles, CW like")]
    CwBentProfile = 29,

    [Description("Bent profiles, CU like")]
    CuBentProfile = 30,

    /// <summary>
    /// From here the categories describe items by counting unit rather than by cross-section: per
    /// piece, per linear meter, per square meter.
    /// </summary>
    [Description("Unitary elements")]
    UnitaryElement = 31,

    [Description("Linear meter elements")]
    LinearMeterElement = 32,

    [Description("Square meter elements")]
    SquareMeterElement = 33,

    [Description("Custom profiles")]
    CustomProfile = 34,
}
