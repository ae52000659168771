/*
 * Names the subcontractor to delete by id, which is handed to the base delete command.
 */
using GarteVia.Core.SqlData.Endpoints.DeleteById;

namespace NormeLin.HttpServices.Subcontractors.Endpoints.Delete;

/// <inheritdoc cref="BaseIdDeleteCommandDto" />
public record DeleteSubcontractorCommandDto(
    int Id
    ) : BaseIdDeleteCommandDto(Id)
{
    /// <summary>
    /// The id defaults to 0.
    /// </summary>
    public DeleteSubcontractorCommandDto() : this(0)
    {
    }
}
