/*
 * Binds the generic get-all-items query handler to address types by pairing the query and DTO
 * types with the address-type database service and AddressTypeLink records. The constructor only
 * forwards logger, mapper and service.
 */
using AutoMapper;
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.AddressTypes.Dto;
using NormeLin.HttpServices.AddressTypes.Endpoints.GetAll;
using NormeLin.Services.DataBase.AddressTypes;
using Microsoft.Extensions.Logging;

namespace NormeLin.Application.AddressTypes.Endpoints.GetAll;

public class GetAllAddressTypeHandler : GetAllItemsQueryHandler<GetAllAddressTypeQueryDto, AddressTypeDto, IDbAddressTypeService, AddressTypeLink>
{
    public GetAllAddressTypeHandler(ILogger<GetAllAddressTypeHandler> logger, IMapper mapper, IDbAddressTypeService dbService)
        : base(logger, mapper, dbService)
    {
    }
}
