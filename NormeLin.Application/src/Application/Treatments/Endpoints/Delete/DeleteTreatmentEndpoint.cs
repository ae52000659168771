/*
 * Declares the treatment delete-by-id endpoint by binding the generic DeleteByIdEndpoint to the
 * treatment delete command. All request handling is inherited, and EntityName supplies the entity
 * label.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.DeleteById;
using NormeLin.HttpServices.Treatments.Endpoints.Delete;

namespace NormeLin.Application.Treatments.Endpoints.Delete;

public class DeleteTreatmentEndpoint : DeleteByIdEndpoint<DeleteTreatmentCommandDto>
{
    protected override string EntityName => "Treatment";
    
    public DeleteTreatmentEndpoint(IBackend backend, ILogger<DeleteTreatmentEndpoint> logger, IHttpContextAccessor httpContextAccessor) 
        : base(backend, logger, httpContextAccessor)
    {
    }
}
