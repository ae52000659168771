using AutoMapper;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.Add;
using NormeLin.HttpServices.Subcontractors.Dto;
using NormeLin.HttpServices.Subcontractors.Endpoints.Add;
using NormeLin.Services.DataBase.Suppliers;
using SupplierLink = NormeLin.Services.DataBase.Suppliers.SupplierLink;

namespace NormeLin.Application.Subcontractors.Endpoints.Add;

public class AddSubcontractorHandler : AddCommandHandler<AddSubcontractorCommandDto, SubcontractorDto, IDbSupplierService, DataSubcontractorDto>
{
    public AddSubcontractorHandler(ILogger<AddSubcontractorHandler> logger, IMapper mapper, IDbSupplierService dbService) : base(logger, mapper, dbService)
    {
    }
    
    /// <summary>
    /// Saves the data and reloads it with the Gcvs expansion, so the response has the same shape as
    /// get-by-id.
    /// </summary>
    public override async Task<Result<SubcontractorDto>> Handle(AddSubcontractorCommandDto command, CancellationToken cancellationToken)
    {
        var result = await DbService.Add(command.Data, SupplierLink.Expand.Gcvs, cancellationToken: cancellationToken);
        // The service result is returned unchanged; failures from the service pass straight to the
        // caller.
        return result;
    }
}
