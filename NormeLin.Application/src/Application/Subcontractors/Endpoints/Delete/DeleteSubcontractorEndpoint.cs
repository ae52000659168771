/*
 * Serves the subcontractor delete-by-id request through the generic delete endpoint. It gives only
 * the command type and the EntityText.Subcontractors name, and passes its dependencies to the
 * base.
 */
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.DeleteById;
using NormeLin.HttpServices.Subcontractors.Endpoints.Delete;
using NormeLin.Application.Resources.Endpoints;
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Http;

namespace NormeLin.Application.Subcontractors.Endpoints.Delete;

public class DeleteSubcontractorEndpoint : DeleteByIdEndpoint<DeleteSubcontractorCommandDto>
{
    protected override string EntityName => EntityText.Subcontractors;

    public DeleteSubcontractorEndpoint(IBackend backend, ILogger<DeleteSubcontractorEndpoint> logger, IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
    {
    }
}
