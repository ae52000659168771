/*
 * Three plain enums describing tooling: the kind of operation a tooling correlates to, which parts
 * it applies to, and whether it may be machined. None is marked Flags, so each value stands alone
 * and a combination needs its own member. Every member carries a Description that can be read
 * through System.ComponentModel, and each enum's zero value is what an unset field holds.
 */
using System.ComponentModel;

namespace NormeLin.HttpServices.Toolings.Dto;

/// <summary>
/// Families are a parent value followed by its variants in adjacent numbers, e.g. Cut 1 then CutWeb
/// to CutMacro 2 to 5, Drilling 6 then 7 to 18, Grugeage 19 then 20 to 24, Marking 25 then 26 to
/// 28.
/// </summary>
public enum ToolingCorrelationDto
{
    /// <summary>
    /// None is zero, so an unset correlation reads as None.
    /// </summary>
    [Description("No correlation")]
    None = 0,

    [Description("Cut")]
    Cut = 1,

    [Description("Cut - Web cut")]
    CutWeb = 2,

    [Description("Cut - Flange cut")]
    CutFlange = 3,

    [Description("Cut - Trim cut")]
    CutTrim = 4,

    [Description("Cut - Sawing macro")]
    CutMacro = 5,

    [Description("Drilling")]
    Drilling = 6,

    [Description("Drilling - Normal")]
    DrillingNormal = 7,

    [Description("Drilling - Punching")]
    DrillingPunching = 8,

    [Description("Drilling - Rectangle")]
    DrillingRectangle = 9,

    [Description("Drilling - Slot")]
    DrillingSlot = 10,

    [Description("Drilling - Tapping")]
    DrillingTapping = 11,

    [Description("Drilling - Countersink")]
    DrillingCountersink = 12,

    [Description("Drilling - Milling")]
    DrillingMilling = 13,

    [Description("Drilling - Deburring")]
    DrillingDeburring = 14,

    [Description("Drilling - Pointing")]
    DrillingPointing = 15,

    [Description("Drilling - notch")]
    DrillingNotch = 16,

    [Description("Drilling - Counterbore")]
    DrillingCounterbore = 17,

    [Description("Drilling - special")]
    DrillingSpecial = 18,

    [Description("Grugeage")]
    Grugeage = 19,

    [Description("Grugeage Normal")]
    GrugeageNormal = 20,

    [Description("Grugeage - Macro")]
    GrugeageMacro = 21,

    [Description("Grugeage - Notch")]
    GrugeageNotch = 22,

    [Description("Grugeage - LeadCut")]
    GrugeageLeadcut = 23,

    [Description("Grugeage - Milling")]
    GrugeageMilling = 24,

    [Description("Marking")]
    Marking = 25,

    [Description("Marking Disque")]
    MarkingDisque = 26,

    [Description("Marking Scribing")]
    MarkingScribing = 27,

    [Description("Marking LeadCut")]
    MarkingLeadCut = 28,

    /// <summary>
    /// Folding, Chamfer, Bending, Scribing, Treatment, Painting, Assembly, Shipping, Welding and
    /// Connexion have no variants, while Outline 31, Milling 38, SubAssembly 44 and Transformation
    /// 50 each head their own run.
    /// </summary>
    [Description("Folding")]
    Folding = 29,

    [Description("Chamfer")]
    Chamfer = 30,

    [Description("Outline")]
    Outline = 31,

    [Description("Outline - Straight outer")]
    OutlineStraightOuter = 32,

    [Description("Outline - Straight interior")]
    OutlineStraightInterior = 33,

    [Description("Outline - Rounded exterior")]
    OutlineRoundedExterior = 34,

    [Description("Outline - Rounded interior")]
    OutlineRoundedInterior = 35,

    [Description("Bending")]
    Bending = 36,

    [Description("Scribing")]
    Scribing = 37,

    [Description("Milling")]
    Milling = 38,

    [Description("Milling - Normal")]
    MillingNormal = 39,

    [Description("Milling - Pocketting")]
    MillingPocketting = 40,

    [Description("Treatment")]
    Treatment = 41,

    [Description("Painting")]
    Painting = 42,

    [Description("Assembly")]
    Assembly = 43,

    [Description("Sub Assembly")]
    SubAssembly = 44,

    [Description("Sub Assembly - PRS")]
    SubAssemblyPrs = 45,

    [Description("Sub Assembly - Folding")]
    SubAssemblyFolding = 46,

    [Description("Sub Assembly - Cut")]
    SubAssemblyCut = 47,

    [Description("Shipping")]
    Shipping = 48,

    [Description("Welding")]
    Welding = 49,

    [Description("Transformation")]
    Transformation = 50,

    [Description("Transformation - Cut")]
    TransformationCut = 51,

    [Description("Transformation - Drilling")]
    TransformationDrilling = 52,

    [Description("Transformation - Grugeage")]
    TransformationGrugeage = 53,

    [Description("Transformation - Folding")]
    TransformationFolding = 54,

    [Description("Transformation - Chamfer")]
    TransformationChamfer = 55,

    /// <summary>
    /// Connexion, 56, is the highest value; a new member needs an explicit number after it so
    /// existing integers keep mapping to the same members.
    /// </summary>
    [Description("Connexion")]
    Connexion = 56,
}

/// <summary>
/// Not flags, so FinishedPartsOrMasterParts is its own value 4 rather than MasterParts |
/// FinishedParts, which would be 1 | 3 = 3 and read as FinishedParts.
/// </summary>
public enum ToolingPartTypeDto
{
    [Description("All parts")]
    AllParts = 0,

    [Description("Apply to master parts")]
    MasterParts = 1,

    [Description("Apply to other parts")]
    OtherParts = 2,

    [Description("Apply to finished parts")]
    FinishedParts = 3,

    [Description("Apply to finished parts or master parts")]
    FinishedPartsOrMasterParts = 4,
}

/// <summary>
/// AllowMachining is zero, so an unset status allows machining; Subcontracting is a separate third
/// value, not a variant of DisableMachining.
/// </summary>
public enum ToolingStatusDto
{
    [Description("Tooling can be machined")]
    AllowMachining = 0,

    [Description("Tooling cannot be machined")]
    DisableMachining = 1,

    [Description("Tooling is for subcontracting")]
    Subcontracting = 2,
}
