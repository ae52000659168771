using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.DeleteById;
using NormeLin.Application.Resources;
using NormeLin.HttpServices.Subcontractors.Endpoints.Delete;

namespace NormeLin.Application.Subcontractors.Endpoints.Delete;

/// <summary>
/// Deletes one subcontractor by id through the generic delete-by-id base.
/// </summary>
public class DeleteSubcontractorEndpoint : DeleteByIdEndpoint<DeleteSubcontractorCommandDto>
{
    /// <summary>
    /// Shares the singular resource name with the get-by-id endpoint.
    /// </summary>
    protected override string EntityName => Text.Subcontractor_EntityName;

    public DeleteSubcontractorEndpoint(IBackend backend, ILogger<DeleteSubcontractorEndpoint> logger, IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
    {
    }
}
