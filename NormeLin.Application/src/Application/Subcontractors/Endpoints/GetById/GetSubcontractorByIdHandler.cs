/*
 * Reads one subcontractor by id. GetResult turns each expansion and additional-property option of
 * the query into the supplier service's matching nullable link enum through the mapper. It calls
 * GetById with the Subcontractor supplier type and maps the loaded supplier link to
 * SubcontractorDto.
 */
using AutoMapper;
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using NormeLin.Lib.Enums;
using NormeLin.Services.DataBase.Addresses;
using NormeLin.Services.DataBase.Contacts;
using NormeLin.Services.DataBase.SupplierAddresses;
using NormeLin.Services.DataBase.SupplierCompanies;
using NormeLin.Services.DataBase.SupplierToolings;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices.Subcontractors.Dto;
using NormeLin.HttpServices.Subcontractors.Endpoints.GetById;
using NormeLin.Services.DataBase.Suppliers;
using SupplierLink = NormeLin.Services.DataBase.Suppliers.SupplierLink;
using Microsoft.Extensions.Logging;

namespace NormeLin.Application.Subcontractors.Endpoints.GetById;

public class GetSubcontractorByIdHandler : GetItemByIdQueryHandler<GetSubcontractorByIdQueryDto, SubcontractorDto, IDbSupplierService, SupplierLink>
{
    public GetSubcontractorByIdHandler(ILogger<GetSubcontractorByIdHandler> logger, IMapper mapper, IDbSupplierService dbService) : base(logger, mapper, dbService)
    {
    }
    
    /// <summary>
    /// Loads the supplier link as a subcontractor (a supplier of another type is refused) with the expansions the
    /// query asks for, so the returned subcontractor carries that related data.
    /// </summary>
    protected override async Task<Result<SubcontractorDto>> GetResult(GetSubcontractorByIdQueryDto query, CancellationToken cancellationToken)
    {
        // Arguments are positional, one mapped option per parameter in the service's order:
        // subcontractor, then supplier-address, address, contact, tooling and company. The null
        // fills the slot after the subcontractor expansions, for which the query has no field.
        var dbEntity = await DbService.GetById(query.Id, SupplierType.Subcontractor,
            Mapper.Map<SupplierLink.ExpandLinks?>(query.SubcontractorExpandLinks), null,
            Mapper.Map<SupplierAddressLink.ExpandLinks?>(query.SubcontractorAddressExpandLinks),
            Mapper.Map<AddressLink.AdditionalProperties?>(query.AddressAdditionalProperties),
            Mapper.Map<ContactLink.AdditionalProperties?>(query.ContactAdditionalProperties),
            Mapper.Map<SupplierToolingLink.ExpandLinks?>(query.SubcontractorToolingExpandLinks),
            Mapper.Map<SupplierCompanyLink.ExpandLinks?>(query.SubcontractorCompanyExpandLinks),
            cancellationToken: cancellationToken);
        // Mapper.Map<SubcontractorDto> is passed as a method group, the conversion ToResult
        // applies to the loaded link.
        return dbEntity.ToResult(Mapper.Map<SubcontractorDto>);
    }
}
