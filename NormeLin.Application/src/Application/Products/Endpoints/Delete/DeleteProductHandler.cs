/*
 * Handles the delete-product command by closing the generic id delete handler over the product
 * command, the product database service and ProductLink, forwarding its constructor dependencies.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Endpoints;
using NormeLin.HttpServices.Products.Dto;
using NormeLin.HttpServices.Products.Endpoints.Delete;
using NormeLin.Services.DataBase.Products;

namespace NormeLin.Application.Products.Endpoints.Delete;

public class DeleteProductHandler:IdDeleteCommandHandler<DeleteProductCommandDto, IDbProductService, ProductLink>
{
	public DeleteProductHandler(ILogger<DeleteProductHandler> logger, IMapper mapper,
		IDbProductService dbService) : base(logger, mapper, dbService)
	{
	}
}
