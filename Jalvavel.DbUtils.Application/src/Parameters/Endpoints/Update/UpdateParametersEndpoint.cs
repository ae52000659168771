/*
 * Exposes an HTTP PUT endpoint that sends the bound UpdateParametersCommandDto through the MediatR
 * sender and maps the reply to a typed result. Success returns Ok with the result's
 * ParameterCollectionDto, while a null reply or a failure result is turned into a response by
 * inherited helpers. Routing metadata comes from two fixed strings.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using MediatR;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Endpoints;
using GarteVia.Core.Messaging;
using ObvaTec.Enums;
using ObvaTec.Errors;
using Jalvavel.DbUtils.HttpServices.Parameters.Dto;
using Jalvavel.DbUtils.HttpServices.Parameters.Endpoints.Update;

namespace Jalvavel.DbUtils.Application.Parameters.Endpoints.Update;

public class UpdateParametersEndpoint: EndpointBase
{
    protected string ActionName => "Update";

    /// <summary>
    /// Virtual, so a subclass can show a different name while EntityName stays fixed for routing.
    /// </summary>
    protected virtual string DisplayEntityName => EntityName;

    protected string EntityName => "Parameters";

    public UpdateParametersEndpoint(IBackend backend,  ILogger<UpdateParametersEndpoint> logger, IHttpContextAccessor httpContextAccessor)
        : base(backend, logger, httpContextAccessor)
    {
    }

    public sealed override Delegate Handler =>
        async Task<Results<Ok<ParameterCollectionDto>, BadRequest<ProblemDetails>>> (ISender sender, CancellationToken cancellationToken, UpdateParametersCommandDto command) =>
        {
            var apiResult = await sender.Send(command, cancellationToken);
            // Checked before IsFailure, since reading IsFailure on a null reply would throw.
            if (apiResult == null)
                return await ReturnsEmptyResponse(Error.InvalidResponse());

            if (apiResult.IsFailure)
                return await ReturnsFailure(apiResult);

            return TypedResults.Ok(apiResult.Value);
        };


    /// <summary>
    /// "Parameters" + "Update" gives "ParametersUpdate".
    /// </summary>
    public sealed override string Name => EntityName + ActionName;

    public sealed override string Description => "parameterUpdate";

    public sealed override string GroupName => EntityName;

    /// <summary>
    /// Unlike Name, this holds only the action, "Update".
    /// </summary>
    public sealed override string OperationId => ActionName;

    public override HttpMethodType Method => HttpMethodType.Put;
}
