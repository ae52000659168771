/*
 * Handles the by-domain parameter query. It first checks for cancellation, then asks the database
 * parameter service for the parameters of one domain and company. On success, AutoMapper turns the
 * service value into a string-keyed dictionary of DataBaseParameterDto. A service failure is
 * logged, and its error is passed on unchanged in a failed Result.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using MediatR;
using GarteVia.Core.Messaging;
using Jalvavel.DbUtils.HttpServices.Parameters.Dto.Reading;
using Jalvavel.DbUtils.HttpServices.Parameters.Endpoints.GetByDomain;
using Jalvavel.DbUtils.Services.DataBase.Parameters;

namespace Jalvavel.DbUtils.Application.Parameters.Endpoints.GetByDomain;

public class GetByDomainHandler : IQueryHandler<GetByDomainQueryDto, Dictionary<string, DataBaseParameterDto>>
{
    private readonly ILogger<GetByDomainHandler> _logger;
    private readonly IDbParameterService _dbService;
    private readonly IMapper _mapper;

    public GetByDomainHandler(
        ILogger<GetByDomainHandler> logger,
        IMapper mapper,
        IDbParameterService dbService)
    {
        // A null dependency fails here when the handler is built, not later on the first query.
        _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _dbService = dbService ?? throw new ArgumentNullException(nameof(dbService));
    }

    public async Task<Result<Dictionary<string, DataBaseParameterDto>>> Handle(
        GetByDomainQueryDto query,
        CancellationToken cancellationToken)
    {
        _logger.LogDebug($"Handling request for getting translations in use cases.");

        // Awaiting Task.FromCanceled throws an OperationCanceledException, so a cancelled caller
        // gets an exception rather than a failed Result, and the database is never queried.
        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning("Request was cancelled.");
            return await Task.FromCanceled<Dictionary<string, DataBaseParameterDto>>(cancellationToken);
        }

        var dbParameterResult = await _dbService.GetByDomain(query.DomainName, query.CompanyId, cancellationToken);
        if (dbParameterResult.IsFailure)
        {
            _logger.LogError($"Error while querying parameters. Details: {dbParameterResult.Error.Message}");
            // The service's own Error object is forwarded, so callers see its message unchanged.
            return await Task.FromResult(Result.Failure<Dictionary<string, DataBaseParameterDto>>(dbParameterResult.Error));
        }

        // AutoMapper needs a configured mapping from the service's value type, or Map throws at
        // this point.
        return await Task.FromResult(Result.Success(
            _mapper.Map<Dictionary<string, DataBaseParameterDto>>(dbParameterResult.Value)));
    }
}
