using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.Products.Dto;
using NormeLin.HttpServices.Products.Endpoints.GetAll;
using NormeLin.Services.DataBase.Products;

namespace NormeLin.Application.Products.Endpoints.GetAll;

public class GetAllProductHandler : GetItemsQueryHandler<
    GetAllProductQueryDto,
    ProductDto,
    IDbProductService>
{
    public GetAllProductHandler(
        ILogger<GetAllProductHandler> logger,
        IMapper mapper,
        IDbProductService dbService)
        : base(logger, mapper, dbService)
    {
    }

    public override async Task<Result<ItemsResponseDto<ProductDto>>> Handle(
        GetAllProductQueryDto query, CancellationToken cancellationToken)
    {
        var dtosListResult = await _dbService.GetAllAsync(cancellationToken);
        
        if (!dtosListResult.TryGetResult(out var products, out var failure))
        {
            var errors = failure.Errors;
            
            _logger.LogCritical(
                "{CommandName} error fetching data from DbService: {Error}", 
                GetType().GetGenericTypeName(), errors);

            return failure.SetType<ItemsResponseDto<ProductDto>>();
        }

        return Result<ItemsResponseDto<ProductDto>>.Ok();
    }
}
