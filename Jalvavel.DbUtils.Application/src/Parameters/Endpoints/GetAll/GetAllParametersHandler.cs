/*
 * Answers a query for all parameters by asking the database parameter service for them and mapping
 * what it returns into a collection DTO inside a success result. A failed service result is logged
 * and its error forwarded in a failure result. The constructor rejects null dependencies.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using Jalvavel.DbUtils.HttpServices.Parameters.Endpoints.GetAll;
using Jalvavel.DbUtils.HttpServices.Parameters.Dto;
using Jalvavel.DbUtils.Services.DataBase.Parameters;

namespace Jalvavel.DbUtils.Application.Parameters.Endpoints.GetAll;

public class GetAllParametersHandler : IQueryHandler<GetAllParametersQueryDto, ParameterCollectionDto>
{
    private readonly ILogger<GetAllParametersHandler> logger;
    private readonly IDbParameterService dbParameterService;
    private readonly IMapper mapper;

    public GetAllParametersHandler(
        ILogger<GetAllParametersHandler> logger,
        IMapper mapper,
        IDbParameterService dbService)
    {
        this.mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        this.dbParameterService = dbService ?? throw new ArgumentNullException(nameof(dbService));
    }

    public async Task<Result<ParameterCollectionDto>> Handle(
        GetAllParametersQueryDto query,
        CancellationToken cancellationToken = default)
    {
        logger.LogDebug("HandleAsync");

        if (cancellationToken.IsCancellationRequested)
        {
            logger.LogWarning("Cancellation requested");
            // Awaiting a cancelled task throws an OperationCanceledException to the caller instead
            // of returning a Result.
            return await Task.FromCanceled<ParameterCollectionDto>(cancellationToken);
        }

        // An unset Globals flag is sent as true, so a query with Globals left null asks for
        // globals.
        var result = await dbParameterService.GetAll(query.Globals ?? true, query.CompanyId, cancellationToken);
        if (result.IsFailure)
        {
            logger.LogError("An exception occurred: " + result.Error.Message);
            // The service's error object is forwarded in the failure result.
            return await Task.FromResult(Result.Failure<ParameterCollectionDto>(result.Error));
        }

        return await Task.FromResult(Result.Success(mapper.Map<ParameterCollectionDto>(result.Value)));
    }
}
