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
    LicenceApi = 9
}
