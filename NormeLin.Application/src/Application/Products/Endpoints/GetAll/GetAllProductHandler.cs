/*
 * Answers the get-all-products query by overriding the generic handler's result step: it asks the
 * database service for products matching the query's optional status, logs and returns the service
 * error on failure, and otherwise maps the items into a response.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.Products.Dto;
using NormeLin.HttpServices.Products.Endpoints.GetAll;
using NormeLin.Lib.Enums;
using NormeLin.Services.DataBase.Products;

namespace NormeLin.Application.Products.Endpoints.GetAll;

public class GetAllProductHandler : GetItemsQueryHandler<
    GetAllProductQueryDto,
    ProductDto,
    IDbProductService>
{
    /// <summary>
    /// Held here because the override logs directly; the base gets the same logger.
    /// </summary>
    private readonly ILogger<GetAllProductHandler> _logger;

    public GetAllProductHandler(
        ILogger<GetAllProductHandler> logger,
        IMapper mapper,
        IDbProductService dbService)
        : base(logger, mapper, dbService)
    {
        _logger = logger;
    }

    /// <summary>
    /// The products of the query's status (all of them without one), as DTOs.
    /// </summary>
    protected override async Task<Result<ItemsResponseDto<ProductDto>>> GetResult(
        GetAllProductQueryDto query, CancellationToken cancellationToken)
    {
        // The query's status is mapped to a nullable ProductStatus before the call.
        var dtosListResult = await DbService.GetAll(Mapper.Map<ProductStatus?>(query.ProductStatus), cancellationToken);
        
        // On failure nothing is mapped; the service error is logged as critical and passed back
        // unchanged as a failed result.
        if (dtosListResult.IsFailure)
        {
            var errors = dtosListResult.Error;
            
            _logger.LogCritical(
                "{CommandName} error fetching data from DbService: {Error}", 
                GetType().Name, errors);

            return Result.Failure<ItemsResponseDto<ProductDto>>(errors);
        }

        // Each returned item is mapped to ProductDto inside the items response.
        return dtosListResult.ToItemsResponseDto(Mapper.Map<ProductDto>);
    }
}
