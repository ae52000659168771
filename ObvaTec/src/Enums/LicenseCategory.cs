/*
 * License categories with implicit values: None is 0, and each later member takes the next integer
 * in declaration order, up to 15.
 */
using ObvaTec.Enums;

namespace ObvaTec.Enums;

/// <summary>
/// Represents the license category.
/// </summary>
public enum LicenseCategory
{
    None,
    Special,
    BIM_FileImports,
    CAD_FileImports,
    ERP_ExcelFiles,
    Feedback4D_Exports,
    FabricationTwoWays,
    FabricationExports,
    FabricationImports,
    LegacyInterfaces,
    MIS_Interfaces,
    OtherInterfaces,
    ExcelInterfaces,
    TTS_Applications,
    TELSAZO_Applications,
    ApplicationsAndModules
}
