/*
 * Exposes the material-types save as a PUT endpoint whose handler sends the bound command through
 * MediatR and turns the result into an HTTP response. A null result, a not-found result and a
 * failure each go to a base-class helper; only a successful result returns 200 with its value.
 * Name, group and operation id come from MaterialTypesMapping.
 */
using MediatR;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Endpoints;
using GarteVia.Core.Messaging;
using NormeLin.Application.Endpoints.Mappings;
using NormeLin.HttpServices.MaterialTypes.Endpoints.SaveItems;
using ObvaTec.Enums;
using ObvaTec.Errors;

namespace NormeLin.Application.MaterialTypes.EndPoints.SaveItems;

public class SaveMaterialTypesEndpoint : EndpointBase
{
    public SaveMaterialTypesEndpoint(IBackend backend, ILogger<SaveMaterialTypesEndpoint> logger,
        IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
    {
    }

    public sealed override Delegate Handler => async Task<Results<Ok<SaveMaterialTypesResponseDto>, NotFound<ProblemDetails>, BadRequest<ProblemDetails>>>
        (ISender sender, CancellationToken cancellationToken, SaveMaterialTypesCommandDto command) =>
    {
        var result = await sender.Send(command, cancellationToken);
        
        if (result == null) return await ReturnsEmptyResponse(Error.InvalidResponse());
        
        // The not-found test runs before the general failure test, so a result flagged both ways
        // is answered through ReturnsNotFound.
        if (result.IsNotFound) return await ReturnsNotFound(result);
        
        if (result.IsFailure) return await ReturnsFailure(result);
        
        return TypedResults.Ok(result.Value);
    };

    public sealed override string Name => GroupName + OperationId;
    public sealed override string Description => "Save a material types into the database";
    public sealed override string GroupName => MaterialTypesMapping.GroupName;
    public override string OperationId => "Save" + MaterialTypesMapping.DefaultOperationId;
    public sealed override HttpMethodType Method => HttpMethodType.Put;
}
