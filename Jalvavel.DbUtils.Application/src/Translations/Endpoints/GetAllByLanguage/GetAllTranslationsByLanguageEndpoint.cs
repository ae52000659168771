/*
 * Exposes an anonymous minimal-API endpoint that forwards a translations-by-language query through
 * the MediatR sender and maps the outcome to typed HTTP results. The query DTO is bound from the
 * request with AsParameters. A null result becomes an invalid-response error through
 * ReturnsEmptyResponse, a failed result goes to ReturnsFailure, and success returns 200 with the
 * translations payload. Name, route, group and operation id are all built from two constant
 * strings.
 */
using MediatR;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Endpoints;
using Jalvavel.DbUtils.Application.Translations.Dto;
using ObvaTec.Errors;

namespace Jalvavel.DbUtils.Application.Translations.Endpoints.GetAllByLanguage;

public class GetAllTranslationsByLanguageEndpoint(
    IBackend backend, 
    ILogger<GetAllTranslationsByLanguageEndpoint> logger, 
    IHttpContextAccessor httpContextAccessor)
    : EndpointBase(backend, logger, httpContextAccessor)
{
    protected string ActionName => "GetAllByLanguage";

    protected virtual string DisplayEntityName => EntityName;
    protected string EntityName => "Translations";
    
    public override bool IsAnonymous => true;

    public sealed override Delegate Handler => new Func<ISender, CancellationToken,
            GetAllTranslationsByLanguageQueryDto, Task<Results<Ok<TranslationsDto>, BadRequest<ProblemDetails>>>>
        (async (ISender sender, CancellationToken cancellationToken, [AsParameters] GetAllTranslationsByLanguageQueryDto query) =>
        {
            var result =  await sender.Send(query, cancellationToken);
            // Checked before IsFailure, since reading IsFailure on a null result would throw.
            if (result is null)
                return await ReturnsEmptyResponse(Error.InvalidResponse());
            
            if (result.IsFailure)
                return await ReturnsFailure(result);

            return TypedResults.Ok(result.Value);
        });
    
    public sealed override string Name => EntityName + ActionName;
    public sealed override string Description => "Returns " + EntityName + " by language";
    public sealed override string GroupName => EntityName;
    public sealed override string OperationId => ActionName;
    /// <summary>
    /// Yields "TranslationsGetAllByLanguage/{language}", whose language segment can bind into the
    /// query DTO.
    /// </summary>
    public sealed override string Route => Name + "/{language}";
}
