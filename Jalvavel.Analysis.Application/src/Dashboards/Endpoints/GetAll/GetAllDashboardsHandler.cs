/*
 * Serves a query for a company's dashboards within a date range: the database service supplies the
 * records, a database error is passed back unchanged as a failed Result, and otherwise the records
 * are mapped into a DashboardsDto.
 */
using Microsoft.Extensions.Logging;
using AutoMapper;
using MediatR;
using Jalvavel.Analysis.HttpServices.Dashboards.Dto;
using Jalvavel.Analysis.HttpServices.Dashboards.Endpoints.GetAll;
using Jalvavel.Analysis.Services.DataBase.Dashboards;
using GarteVia.Core.Messaging;

namespace Jalvavel.Analysis.Application.Dashboards.Endpoints.GetAll;

public class GetAllDashboardsHandler : IQueryHandler<GetAllDashboardsQueryDto, DashboardsDto>, IRequestHandler<GetAllDashboardsQueryDto, Result<DashboardsDto>>
{
    private readonly ILogger<GetAllDashboardsHandler> _logger;
    private readonly IDbDashboardService _service;
    private readonly IMapper _mapper;

    /// <summary>
    /// Every dependency is required, and a null one throws ArgumentNullException at construction.
    /// </summary>
    public GetAllDashboardsHandler(ILogger<GetAllDashboardsHandler> logger, IMapper mapper, IDbDashboardService dbService)
    {
        _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _service = dbService ?? throw new ArgumentNullException(nameof(dbService));
    }

    public async Task<Result<DashboardsDto>> Handle(GetAllDashboardsQueryDto query, CancellationToken cancellationToken)
    {
        _logger.LogDebug($"Prepare handle request query {nameof(query)}");

        // The token is checked here, before the database call, and awaiting the cancelled task
        // throws OperationCanceledException rather than returning a failed Result.
        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning("Java Fetcher delete request handle was cancelled by token!");
            return await Task.FromCanceled<DashboardsDto>(cancellationToken);
        }

        // The token is also passed on, so the service can stop the query itself.
        var dbResult = await _service.GetAll(query.CompanyId, query.StartDate, query.EndDate, cancellationToken);
 
        if (dbResult.IsFailure)
        {
            _logger.LogError("DataBase error during get dashboards: " + dbResult.Error.Message);
            // The database error is logged, then returned as is.
            return await Task.FromResult(Result.Failure<DashboardsDto>(dbResult.Error));
        }

        return await Task.FromResult(Result.Success(_mapper.Map<DashboardsDto>(dbResult.Value)));
    }
}
