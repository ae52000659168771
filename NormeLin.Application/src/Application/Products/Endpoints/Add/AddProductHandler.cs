/*
 * Handles the add-product command by closing the generic add handler over the product command,
 * result and data DTOs and the product database service.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints;
using NormeLin.HttpServices.Products.Dto;
using NormeLin.HttpServices.Products.Endpoints.Add;
using NormeLin.Services.DataBase.Products;

namespace NormeLin.Application.Products.Endpoints.Add;

public partial class AddProductHandler : AddCommandHandler<
    AddProductCommandDto,
    ProductDto,
    IDbProductService,
	DataProductDto>
{
    /// <summary>
    /// Forwards the logger, mapper and database service unchanged to the base handler, which does
    /// the work.
    /// </summary>
    public AddProductHandler(
        ILogger<AddProductHandler> logger,
        IMapper mapper,
        IDbProductService dbService)
		: base(logger, mapper, dbService)
	{
	}
}
