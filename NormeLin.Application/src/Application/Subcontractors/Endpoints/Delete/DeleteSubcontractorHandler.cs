/*
 * Deletes one subcontractor by id through the supplier service. Handle is overridden so the delete
 * carries the Subcontractor supplier type, and the service's deleted count is answered as a
 * DeleteResponseDto.
 */
using AutoMapper;
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.DeleteById;
using NormeLin.HttpServices.Subcontractors.Endpoints.Delete;
using NormeLin.Lib.Enums;
using NormeLin.Services.DataBase.Suppliers;
using Microsoft.Extensions.Logging;

namespace NormeLin.Application.Subcontractors.Endpoints.Delete;

public class DeleteSubcontractorHandler : IdDeleteCommandHandler<DeleteSubcontractorCommandDto, IDbSupplierService, SupplierLink>
{
    public DeleteSubcontractorHandler(ILogger<DeleteSubcontractorHandler> logger, IMapper mapper, IDbSupplierService entityService) : base(logger, mapper, entityService)
    {
    }
    
    public override async Task<Result<DeleteResponseDto>> Handle(DeleteSubcontractorCommandDto command, CancellationToken cancellationToken)
    {
        // The id goes as a one-item list, with SupplierType.Subcontractor passed alongside so the
        // service is told which supplier kind the id belongs to.
        var result = await DbService.DeleteByIds([command.Id], SupplierType.Subcontractor, cancellationToken);
        return result.ToResult(nbDeleted => new DeleteResponseDto(nbDeleted));
    }
}
