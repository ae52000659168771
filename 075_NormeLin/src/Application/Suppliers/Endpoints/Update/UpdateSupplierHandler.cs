using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Messaging.Handlers.Update;
using NormeLin.HttpServices.Suppliers.Dto;
using NormeLin.HttpServices.Suppliers.Endpoints.Update;
using NormeLin.Services.DataBase.Suppliers;

namespace NormeLin.Application.Suppliers.Endpoints.Update;

public class UpdateSupplierHandler
    : IdUpdateCommandHandler<
        UpdateSupplierCommandDto,
        SupplierDto,
        IDbSupplierService,
        DataSupplierDto>
{
    public UpdateSupplierHandler(
        ILogger<UpdateSupplierHandler> logger,
        IMapper mapper,
        IDbSupplierService dbService)
        : base(logger, mapper, dbService)
    {
    }

    /// <summary>
    /// When links are supplied, they must all be found before the base update runs; a null list
    /// skips the check and leaves the links unvalidated.
    /// </summary>
    protected override async Task<Result<SupplierDto?>> HandleRequest(UpdateSupplierCommandDto command,
        CancellationToken cancellationToken)
    {
        if (command.SupplierLinks != null)
        {
            Result<IReadOnlyList<SupplierLink>> res = await dbService.GetManySupplierLinksBySearchTerm(new()
            {
                SearchTerm = $"({command.SupplierLinks.Distinct().Select(s => $"{s}|").Concat()[0..^0]})"
            });

            if (res.IsFailure)
                return res;

            // The count compares against the raw list, so a duplicated id fails the check even if
            // every id exists: two copies of one id find one link against a count of two.
            if (res.Value == null || res.Value.Count != command.SupplierLinks.Count)
                return Result<SupplierDto?>.Failure("Invalid Supplier Links");
        }
        return await base.HandleRequest(command, cancellationToken);
    }

}
