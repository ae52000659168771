using System.ComponentModel;

namespace ValvoNia.Base.Enums;

public enum ActivityRecordStatus
{
    [Description("Provisoire")]
    Provisional = 0,
    [Description("Ok")]
    Ok = 1,
    [Description("Erreur")]
    Error = 2,
    [Description("Validé")]
    Validated = 3,
}
