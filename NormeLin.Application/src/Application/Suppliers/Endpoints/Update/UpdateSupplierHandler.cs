using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.Extensions.Data;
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
    /// Saves the data under the id from the command (as the painting update). The other version's check of the
    /// command's supplier links (command.SupplierLinks through GetManySupplierLinksBySearchTerm) names members that no
    /// part holds: this tree's update command carries no supplier links.
    /// </summary>
    protected override async Task<Result<SupplierDto>> ExecuteCommand(UpdateSupplierCommandDto command,
        CancellationToken cancellationToken)
    {
        var supplierLink = Mapper.Map<SupplierLink>(command.Data);
        supplierLink.Id = command.Id;
        return (await DbService.UpdateWithExpand(command.CompanyIdForLists, [supplierLink], cancellationToken))
            .ToResult(suppliers => Mapper.Map<SupplierDto>(suppliers.Single()));
    }

}
