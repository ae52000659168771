/*
 * Handles the get-all-suppliers query entirely through the generic GetAllItemsQueryHandler, closed
 * over the query, supplier DTO, supplier database service and SupplierLink types.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using NormeLin.HttpServices.Suppliers.Dto;
using NormeLin.HttpServices.Suppliers.Endpoints.GetAll;
using NormeLin.Services.DataBase.Suppliers;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;

namespace NormeLin.Application.Suppliers.Endpoints.GetAll;

public class GetAllSupplierHandler 
    : GetAllItemsQueryHandler<GetAllSupplierQueryDto, SupplierDto, IDbSupplierService, SupplierLink>
{
    /// <summary>
    /// Adds no logic; all three dependencies go straight to the base handler.
    /// </summary>
    public GetAllSupplierHandler(
        ILogger<GetAllSupplierHandler> logger,
        IMapper mapper,
        IDbSupplierService dbService)
        : base(logger, mapper, dbService)
    {
    }
}
