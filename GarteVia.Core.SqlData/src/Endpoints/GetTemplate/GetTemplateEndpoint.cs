/*
 * Serves a data template over HTTP. The endpoint's handler sends the bound query through MediatR's
 * ISender, and GetTemplateQueryHandler answers it with a TResponseDto that ITemplateService builds
 * for TDataDto. Subclasses supply only EntityName, and may override DisplayEntityName. The handler
 * and the route metadata are sealed and derived from those names.
 */
using AutoMapper;
using MediatR;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Endpoints;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Template;

namespace GarteVia.Core.SqlData.Endpoints.GetTemplate;
public abstract class GetTemplateEndpoint<TQueryDto, TDataDto, TResponseDto>(
     IBackend backend,
        ILogger<GetTemplateEndpoint<TQueryDto, TDataDto, TResponseDto>> logger,
        IHttpContextAccessor httpContextAccessor)
        : EndpointBase(backend, logger, httpContextAccessor)
        where TQueryDto : ITemplateQuery<TDataDto, TResponseDto>
        where TDataDto : new()
        where TResponseDto : TemplateResponseDto<TDataDto>, new()
{
    /// <summary>
    /// Each subclass supplies this. Name and GroupName are built from it.
    /// </summary>
    public abstract string EntityName { get; }
    /// <summary>
    /// Feeds Description. Override it when the readable name should differ from EntityName.
    /// </summary>
    public virtual string DisplayEntityName => EntityName;

    public sealed override Delegate Handler =>
        async Task<Results<Ok<TResponseDto>, BadRequest<ProblemDetails>>> (ISender sender, CancellationToken cancellationToken, TQueryDto query) =>
        {
            // Resolves to the query handler's Result. A null result is reported as an invalid
            // response instead of being dereferenced.
            var result = await sender.Send(query, cancellationToken);

            if (result is null)
            {
                return await ReturnsEmptyResponse(ObvaTec.Errors.Error.InvalidResponse());
            }

            // The whole failed Result goes to the base class, so the error it carries can shape
            // the response.
            if (result.IsFailure)
            {
                return await ReturnsFailure(result);
            }

            // On success only the wrapped value is sent, as 200 OK.
            return await Task.FromResult(TypedResults.Ok(result.Value));
        };

    public sealed override string Name => EntityName + Label.Get(25133);

    public sealed override string Description =>
        Label.Get(25105) + DisplayEntityName + Label.Get(25116);
    public sealed override string GroupName => EntityName;
    public sealed override string OperationId => Label.Get(25090);
}

public class GetTemplateQueryHandler<TQueryDto, TDataDto, TResponseDto> :
IQueryHandler<TQueryDto, TResponseDto>
    where TQueryDto : ITemplateQuery<TDataDto, TResponseDto>
    where TDataDto : new()
    where TResponseDto : TemplateResponseDto<TDataDto>, new()
{
    private readonly ILogger<GetTemplateQueryHandler<TQueryDto, TDataDto, TResponseDto>> _logger;

    private readonly ITemplateService _templateService;
    private readonly IMapper _mapper;

    public GetTemplateQueryHandler(ILogger<GetTemplateQueryHandler<TQueryDto, TDataDto, TResponseDto>> logger,
    IMapper mapper,
        ITemplateService templateService)
    {
        // Each dependency is checked eagerly, so a missing registration fails when the handler is
        // built rather than on a request.
        _mapper = mapper ?? throw new ArgumentNullException(Label.Get(25206));
        _logger = logger ?? throw new ArgumentNullException(Label.Get(25215));
        _templateService = templateService ?? throw new ArgumentNullException(Label.Get(25208));
    }

    /// <summary>
    /// This is the override point. The default ignores the query and returns the service's template
    /// for the two type arguments.
    /// </summary>
    protected virtual TResponseDto GetTemplate(ITemplateService templateService, TQueryDto query)
    {
        return templateService.GetTemplate<TDataDto, TResponseDto>();
    }

    public async Task<Result<TResponseDto>> Handle(TQueryDto query,
        CancellationToken cancellationToken)
    {
        _logger.LogDebug(Label.Get(25192));

        // Awaiting a canceled task throws OperationCanceledException, so a canceled request ends
        // with that exception, not a Result.
        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning(Label.Get(25166));
            return await Task.FromCanceled<TResponseDto>(cancellationToken);
        }

        // This path always yields Success, so failures here can only surface as exceptions from
        // the service.
        return await Task.FromResult(Result.Success<TResponseDto>(GetTemplate(_templateService, query)));
    }
}
