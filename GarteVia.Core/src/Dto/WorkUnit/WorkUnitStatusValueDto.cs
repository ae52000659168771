/*
 * Work-unit status values with fixed numbers 0 to 4; each Description repeats its member name.
 */
using System.ComponentModel;

namespace GarteVia.Core.Dto.WorkUnit;

public enum WorkUnitStatusValueDto
{
    [Description("Pending")]
    Pending = 0,
    [Description("Running")]
    Running = 1,
    [Description("Completed")]
    Completed = 2,
    [Description("Failed")]
    Failed = 3,
    [Description("Canceled")]
    Canceled = 4,
}
