using System.ComponentModel;

namespace ValvoNia.Base.Enums;

public enum BlueprintEventProcess
{
    [Description("Import")]
    Import,
    [Description("Manuel")]
    Manual,
    [Description("Transmission")]
    Transmittal
}
