namespace ValvoNia.Base.Enums;

public enum ActcutApplication
{
    Unknown = 0,
    Actcut = 1,
    RscEditor = 2,
    Drafter = 3,
    RunBasic = 4,
    DocViewer = 5,
    Nester = 6,
    PathFinder = 7,
    Agi = 8,
    LicenceApi = 9,
    // Other-version name that Jalvavel.Processes.Plm's MaintenancePlanProcess (082) reads; no part pins its value (chosen).
    CutterSolrozo = 10,
    // Other-version names that Jalvavel.Solrozo.Base's ActcutManager (018) reads; no part pins their values (chosen, each its own).
    None = 11,
    Generic = 12,
    ProtectionManager = 13
}
