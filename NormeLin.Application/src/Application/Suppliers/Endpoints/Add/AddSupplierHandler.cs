/*
 * Handles the add-supplier command entirely through the generic AddCommandHandler, closed over the
 * command, supplier DTO, supplier database service and data DTO types.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using NormeLin.HttpServices.Suppliers.Dto;
using NormeLin.HttpServices.Suppliers.Endpoints.Add;
using NormeLin.Services.DataBase.Suppliers;
using GarteVia.Core.Messaging;
using NormeLin.Lib.Enums;
using GarteVia.Core.SqlData.Endpoints.Add;

namespace NormeLin.Application.Suppliers.Endpoints.Add;

public partial class AddSupplierHandler 
    : AddCommandHandler<AddSupplierCommandDto, SupplierDto, IDbSupplierService, DataSupplierDto>
{
    /// <summary>
    /// Adds no logic of its own; the logger, mapper and database service go straight to the base
    /// handler.
    /// </summary>
    public AddSupplierHandler(
        ILogger<AddSupplierHandler> logger, 
        IMapper mapper,
        IDbSupplierService dbService)
        : base(logger, mapper, dbService)
    {
    }
}
