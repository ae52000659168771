/*
 * Handles the delete-supplier command on top of IdDeleteCommandHandler but overrides Handle, so
 * the deletion goes straight to the supplier database service instead of through the base logic;
 * the result holds the number of rows deleted.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.Suppliers.Endpoints.Delete;
using NormeLin.Services.DataBase.Suppliers;
using NormeLin.Lib.Enums;
using GarteVia.Core.SqlData.Endpoints.DeleteById;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.Extensions.Data;

namespace NormeLin.Application.Suppliers.Endpoints.Delete;

public class DeleteSupplierHandler 
    : IdDeleteCommandHandler<DeleteSupplierCommandDto, IDbSupplierService, SupplierLink>
{
    public DeleteSupplierHandler(
        ILogger<DeleteSupplierHandler> logger,
        IMapper mapper,
        IDbSupplierService dbService)
        : base(logger, mapper, dbService)
    {
    }

    /// <summary>
    /// The mapper passed to the base is not used here, and no early cancellation check is made; the
    /// token only goes to the service call.
    /// </summary>
    public override async Task<Result<DeleteResponseDto>> Handle(
        DeleteSupplierCommandDto command,
        CancellationToken cancellationToken
    )
    {
        // The single id is wrapped in a one-element list; no supplier type lets the row be deleted
        // whatever its type.
        var result = await DbService.DeleteByIds([command.Id], supplierType: null, cancellationToken);

        // ToResult wraps the service's result, with the lambda turning the deleted count into the
        // response; a count of 1 gives DeleteResponseDto(1).
        return result.ToResult(nbDeleted => new DeleteResponseDto(nbDeleted));
    }
}
