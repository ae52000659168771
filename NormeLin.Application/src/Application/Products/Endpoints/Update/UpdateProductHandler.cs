using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.Products.Endpoints.Update;
using NormeLin.HttpServices.Products.Dto;
using NormeLin.Services.DataBase.Products;

namespace NormeLin.Application.Products.Endpoints.Update;

/// <summary>
/// Generic id-update handler that writes through IDbProductService and returns ProductDto.
/// </summary>
public partial class UpdateProductHandler(
    ILogger<UpdateProductHandler> logger,
    IMapper mapper,
    IDbProductService dbService)

    : IdUpdateCommandHandler<UpdateProductCommandDto, ProductDto, IDbProductService, DataProductDto>(logger, mapper, dbService)
{

  

}
