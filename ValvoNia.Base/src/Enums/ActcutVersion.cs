using System.ComponentModel;

namespace ValvoNia.Base.Enums;

/// <summary>
/// A leading zero is still decimal in C#, so Actcut35 is 35. The values rise in release order: 35
/// to 39, then 310, then 1000, so numeric comparisons follow the release order.
/// </summary>
public enum ActcutVersion
{
    ActcutUnknown = 0,

    /// <summary>
    /// The Description holds the display and lookup text for this version.
    /// </summary>
    [Description("ActCut-3.5")]
    Actcut35 = 035,

    [Description("ActCut-3.6")]
    Actcut36 = 036,

    [Description("ActCut-3.7")]
    Actcut37 = 037,

    [Description("ActCut-3.8")]
    Actcut38 = 038,

    [Description("ActCut-3.9")]
    Actcut39 = 039,

    [Description("ActCut-3.10")]
    Actcut310 = 310,

    [Description("SolrozoCAM")]
    SolrozoCam = 1000,
    /// <summary>Version named by NormeLin.Base Param_Factory (default plate-nesting application "ActcutCore.V10000", another version); no part gives its value.</summary>
    V10000 = 10000,
    // Other-version names that Jalvavel.Processes.Plm's MaintenancePlanProcess (082) reads; no part pins their values (chosen, each its own).
    Standard = 10001,
    SolrozoCamHPs450 = 10002,
    // Other-version names that Jalvavel.Solrozo.Base (018) reads; no part pins their values (chosen, each its own, after the known versions: SolrozoPathHelper compares versions in release order).
    None = 10003,
    OPEN = 10004,
    EasyCAMIT = 10005,
    Actcut3Dnew2016 = 10006,
    Actcut3Dnew2020 = 10007,
    v1000 = 10008,
    V305x32f = 10009,
    V2024 = 10010,
    RscEditor = 10011,
    ALMACAM = 10012,
    // Other-version name that Jalvavel.Processes.Plm's Met/PlateNestingCleaner (082) reads; no part pins its value (chosen).
    Act2018 = 10013,
    // Other-version name that Jalvavel.Processes.Plm's Analysis/GenerateTracabilityFolder (082) reads; no part pins its value (chosen).
    Latest = 10014,
    // Other-version name that Jalvavel.Forms.Data's PLM main window (143, CheckSolrozoCamConnection) reads; no part pins its value (chosen).
    V200 = 10015,
    // Other-version name that Jalvavel.Processes.Plm's DeleteMefProcess (082) passes to the registry fix when no version parameter is set; no part pins its value (chosen).
    Act = 10016,
    // Other-version name that Jalvavel.SolrozoCam.Wrapper's SolrozoCamBase (048) passes for the 4.x engine's bin folder; no part pins its value (chosen).
    Gen4 = 10017,
    // Other-version name that 010's plate-nesting export passes when it reads program names without a version: the unknown version.
    NotDefined = ActcutUnknown,
    // The name 082's PlateNestingMenusChecker (DataChecker) gives the unknown version.
    Unknow = ActcutUnknown,
    // The name 082's PlateOffcutsReader gives the unknown version.
    Unknown = ActcutUnknown,
    // Other-version name that the 4.0.1 CAM wrapper (123) passes for its bin folder; no part pins its value (chosen).
    Version4_0_1 = 10018,
    // Other-version name that the PLM main window (184's SelbeRelPlm) compares the detected version with (the multi-company
    // WPM install); no part pins its value (chosen, apart from the numbers above).
    Multi = 10050,
    // Other-version name that 082's AutoMultiplicityChecker compares the detected version with (the version whose machines the
    // resource editor checks); no part pins its value (chosen).
    Final = 10051,
    // Other-version names: the nesting engine whose own application name 082's PlateNestingTechnosChecker compares the plate
    // nesting application with (and ignores), and the version 150's technologies runner renames the application after; chosen.
    Autocut = 10052,
    Version11xNot900 = 10053,
    // Other-version names that 082's RecalcPlateNesting and ConvertToPlateOffcutProcess compare the detected version with; chosen.
    Erg = 10054,
    V700 = 10055,
    // Other-version names that 082's PartSubDirMover (sp19) and PlateNestingFilesChecker (Omega: no INI folder search) compare the
    // detected version with; chosen.
    sp19 = 10056,
    Omega = 10057,
    // Other-version name that 053's 3D cutting screen compares the detected version with (the version whose tube nesting it
    // drafts and deletes); no part pins its value (chosen).
    Version2010 = 10058,
    // Other-version name that 053's offcut drafter file manager (DrafterFileManager) compares the detected version with (the version
    // that registers offcuts in the drafter by name); no part pins its value (chosen).
    Version_2022 = 10059,
    // Other-version name that 053's offcut screen (FormPlateOffcutsManager) compares the detected version with (the version whose
    // offcut geometry it refreshes and creates through the engine); no part pins its value (chosen).
    ACTCUT = 10060,
    // Other-version members the workstation screen (053 FormWorkstationManager) names; no part gives their values (chosen).
    Von2000 = 10061,
    // Other-version members that 053's plate nesting manager (FormPlateNestingManager) compares the detected version with; no
    // part gives their values (chosen).
    Solrozo12 = 10180,
    Autocut2020 = 10181,
    Vct2023 = 10182,
    VPPS = 10183,
    // Other-version name 053's base nesting manager compares with the plate nesting application's name (only its name is read); own value (chosen).
    NEST = 10062,
    // Other-version name that 053's send-to-production screen compares the detected version with (the version whose
    // 3D cut parts a move to an Actcut workstation marks finished); no part pins its value (chosen).
    Vd_2_5 = 10063,
    // Other-version names that 053's linear nesting manager compares the detected version with (v2: the version that
    // resets and exports 3D cuts on delete; V100: the tube nesting version; AXE: the version whose AXE definitions it synchronises
    // on save); no part pins their values (chosen, lin's block 420-439 past 10000, after the known versions).
    v2 = 10420,
    V100 = 10421,
    AXE = 10422
}
