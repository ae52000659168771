using System.ComponentModel;

namespace ValvoNia.Base.Enums;

public enum BlueprintEventProcess
{
    [Description("Import")]
    Import,
    [Description("Manuel")]
    Manual,
    [Description("Transmission")]
    Transmittal,
    // Other-version members that ElnoRa's SP_ImageCell shows icons for; own values (chosen).
    User = 3,
    Delivered = 4,
    // Other-version member: the process the assembly screen (053's FormAssemblyManager) logs its blueprint events under.
    Update = 5 // chosen
}
