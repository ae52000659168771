/*
 * Carries the two integer ids a work-unit command needs, each with a description and a Required
 * annotation.
 */
using System.ComponentModel;
using GarteVia.Core.Endpoints.WorkUnit;
using System.ComponentModel.DataAnnotations;

namespace NormeLin.Application.Tests.Endpoints.WorkUnitWithResult;

public record WorkUnitWithResultCommandDto(
    int Id,
    int NewId)
    : BaseWorkUnitCommandDto
{
    /// <summary>
    /// On a non-nullable int, Required always passes, so an id of zero is accepted.
    /// </summary>
    [Description("ID")] [Required] public int Id { get; set; } = Id;

    [Description("New ID")] [Required] public int NewId { get; set; } = NewId;

    public WorkUnitWithResultCommandDto() : this(0, 0)
    {
    }
}
