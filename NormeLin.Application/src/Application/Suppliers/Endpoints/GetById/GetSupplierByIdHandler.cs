/*
 * Handles the get-supplier-by-id query entirely through the generic GetItemByIdQueryHandler,
 * closed over the query, supplier DTO, supplier database service and SupplierLink types.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using NormeLin.HttpServices.Suppliers.Dto;
using NormeLin.HttpServices.Suppliers.Endpoints.GetById;
using NormeLin.Services.DataBase.Suppliers;
using GarteVia.Core.SqlData.Endpoints.GetItemById;

namespace NormeLin.Application.Suppliers.Endpoints.GetById;

public class GetSupplierByIdHandler 
    : GetItemByIdQueryHandler<GetSupplierByIdQueryDto, SupplierDto, IDbSupplierService, SupplierLink>
{
    /// <summary>
    /// Adds no logic; all three dependencies go straight to the base handler.
    /// </summary>
    public GetSupplierByIdHandler(
        ILogger<GetSupplierByIdHandler> logger,
        IMapper mapper,
        IDbSupplierService dbService)
        : base(logger, mapper, dbService)
    {
    }
}
