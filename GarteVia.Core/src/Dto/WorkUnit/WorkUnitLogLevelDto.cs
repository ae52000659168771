/*
 * Work-unit log severities, numbered so a larger value is more severe; each Description repeats
 * its member name.
 */
using System.ComponentModel;

namespace GarteVia.Core.Dto.WorkUnit;

public enum WorkUnitLogLevelDto
{
    /// <summary>
    /// None is -1, below Trace at 0, so numeric threshold comparisons treat it as lowest.
    /// </summary>
    [Description("None")]
    None = -1,
    [Description("Trace")]
    Trace = 0,
    [Description("Debug")]
    Debug = 1,
    [Description("Info")]
    Info = 2,
    [Description("Warning")]
    Warning = 3,
    [Description("Error")]
    Error = 4,
    [Description("Critical")]
    Critical = 5
}
