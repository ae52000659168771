/*
 * Answers whether a company has tooling for a given correlation. The handler logs the query and
 * returns early if cancellation is already requested. It then maps the query's correlation to the
 * service's ToolingCorrelation type and asks the tooling service. The service's boolean outcome is
 * turned into a result whose value the mapper builds from that boolean.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.Toolings.Endpoints.GetHasToolingForCorrelation;
using NormeLin.Lib.Enums;
using NormeLin.Services.DataBase.Toolings;

namespace NormeLin.Application.Toolings.Endpoints.GetHasToolingForCorrelation;

public class GetHasToolingForCorrelationHandler(
    ILogger<GetHasToolingForCorrelationHandler> logger,
    IMapper mapper,
    IDbToolingService service)
    : IQueryHandler<GetHasToolingForCorrelationQueryDto, GetHasToolingForCorrelationResponseDto>
{
    /// <summary>
    /// Each dependency is checked once at construction, so a missing one fails when the handler is
    /// built rather than on the first query.
    /// </summary>
    private readonly ILogger<GetHasToolingForCorrelationHandler> _logger = logger ??
                                                                           throw new ArgumentNullException(
                                                                               nameof(logger));

    private readonly IMapper _mapper = mapper ??
                                       throw new ArgumentNullException(nameof(mapper));

    private readonly IDbToolingService _service = service ??
                                                  throw new ArgumentNullException(nameof(service));

    /// <summary>
    /// Needs an AutoMapper map from bool to the response type to be registered.
    /// </summary>
    private GetHasToolingForCorrelationResponseDto Response(bool response)
    {
        return _mapper.Map<GetHasToolingForCorrelationResponseDto>(response);
    }

    public async Task<Result<GetHasToolingForCorrelationResponseDto>> Handle(GetHasToolingForCorrelationQueryDto query,
        CancellationToken cancellationToken)
    {
        _logger.LogDebug("Request: {@request}", query);
        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning("Cancellation requested");
            // Task.FromCanceled gives a cancelled task, so awaiting it throws rather than
            // returning a result.
            return await Task.FromCanceled<GetHasToolingForCorrelationResponseDto>(cancellationToken);
        }

        var toolingCorrelation =
            _mapper.Map<ToolingCorrelation>(query.ToolingCorrelation);
        return (await _service.GetHasToolingForCorrelation(query.CompanyId, toolingCorrelation,
                cancellationToken))
            .ToResult(Response);
    }
}
