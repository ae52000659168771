/*
 * Wraps the identities of newly posted work units in a read-only list. The parameterless
 * constructor starts the list empty.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace GarteVia.Core.Dto.WorkUnit;

[Description("Object returned when posting new work units")]
public sealed record WorkUnitsResponseDto(
    [property: Description("Returned list of item")] IReadOnlyList<WorkUnitIdentityDto> Items)
{
    public WorkUnitsResponseDto() : this(new List<WorkUnitIdentityDto>())
    {
    }
}
