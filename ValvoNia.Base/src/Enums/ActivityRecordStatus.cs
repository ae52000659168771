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
    // Members of another version that the workstation check-in rows use (WsActivity: new row, check-in, check-out); own values.
    None = 4,
    Entrée = 5,
    Sortie = 6,
    // Member of another version that a new employee-activity row starts in (EmployeeActivity_Row.SetDefaultValue); own value (chosen).
    CreationInProgress = 7,
}
