/*
 * System statuses of a blueprint, each paired through Description with a French label string.
 */
using System.ComponentModel;

namespace ValvoNia.Base.Enums;

public enum BlueprintSystemStatus
{
    [Description("Indefinit")]
    Undefined = 0,
    [Description("Importe")]
    Imported = 1,
    [Description("Revise")]
    Revised = 2,
    [Description("Cree")]
    Created = 3,
}
