using AutoMapper;
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.Add;
using NormeLin.HttpServices.Subcontractors.Dto;
using NormeLin.HttpServices.Subcontractors.Endpoints.Add;
using NormeLin.Services.DataBase.Suppliers;
using SupplierLink = NormeLin.Services.DataBase.Suppliers.SupplierLink;
using Microsoft.Extensions.Logging;

namespace NormeLin.Application.Subcontractors.Endpoints.Add;

public class AddSubcontractorHandler : AddCommandHandler<AddSubcontractorCommandDto, SubcontractorDto, IDbSupplierService, DataSubcontractorDto>
{
    public AddSubcontractorHandler(ILogger<AddSubcontractorHandler> logger, IMapper mapper, IDbSupplierService dbService) : base(logger, mapper, dbService)
    {
    }
    
    /// <summary>
    /// Saves the data through the supplier list save, which answers the subcontractor with its company and tooling
    /// links.
    /// </summary>
    protected override async Task<Result<SubcontractorDto>> ExecuteCommand(AddSubcontractorCommandDto command, CancellationToken cancellationToken)
    {
        var result = await DbService.AddWithExpand(command.CompanyIdForLists, [Mapper.Map<SupplierLink>(command.Data)], cancellationToken);
        // Failures from the service pass straight to the caller.
        return result.ToResult(suppliers => Mapper.Map<SubcontractorDto>(suppliers.Single()));
    }
}
