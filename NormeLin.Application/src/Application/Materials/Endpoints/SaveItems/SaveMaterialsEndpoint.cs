/*
 * Exposes the bulk material save as a POST endpoint that sends the bound command through MediatR
 * and maps the reply to a typed HTTP response. Its name, description and group come from shared
 * constants.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using MediatR;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Endpoints;
using NormeLin.HttpServices.Materials;
using NormeLin.HttpServices.Materials.Endpoints.SaveItems;
using ObvaTec.Enums;
using ObvaTec.Errors;

namespace NormeLin.Application.Materials.Endpoints.SaveItems;

public class SaveMaterialsEndpoint(IBackend backend, ILogger<SaveMaterialsEndpoint> logger, IHttpContextAccessor httpContextAccessor) :
    EndpointBase(backend, logger, httpContextAccessor)
{
#pragma warning disable
    public sealed override Delegate Handler => async Task<Results<Ok<SaveMaterialsResponseDto>, NotFound<ProblemDetails>, BadRequest<ProblemDetails>>> (ISender sender, CancellationToken cancellationToken, SaveMaterialsCommandDto command) =>
    {
        var result = await sender.Send(command, cancellationToken);
        // A null reply is turned into an invalid-response error, so the IsFailure check below
        // never reads null.
        if (result is null)
            return await ReturnsEmptyResponse(Error.InvalidResponse());

        return result.IsFailure ? await ReturnsFailure(result) : TypedResults.Ok(result.Value);
    };

    /// <summary>
    /// OperationId stays overridable while Name is sealed, so a subclass that changes OperationId
    /// changes Name too.
    /// </summary>
    public sealed override string Name => GroupName + OperationId;
    public sealed override string Description => Constants.ResultSuccessMaterialsReceived;

    public sealed override string GroupName => Constants.MaterialsEntityName;


    public override string OperationId => Constants.SaveMaterialsName;

    public sealed override HttpMethodType Method => HttpMethodType.Post;
}
