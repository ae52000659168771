/*
 * Specializes the generic get-all-items endpoint for address types. The constructor passes its
 * backend, logger and HTTP context accessor unchanged to the base, and the only override names the
 * entity K_AddressType.
 */
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.AddressTypes.Dto;
using NormeLin.HttpServices.AddressTypes.Endpoints.GetAll;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace NormeLin.Application.AddressTypes.Endpoints.GetAll;

public class GetAllAddressTypeEndpoint : GetAllItemsEndpoint<GetAllAddressTypeQueryDto, AddressTypeDto>
{
    public GetAllAddressTypeEndpoint(IBackend backend, ILogger<GetAllAddressTypeEndpoint> logger, IHttpContextAccessor httpContextAccessor)
        : base(backend, logger, httpContextAccessor)
    {

    }

    protected override string EntityName => "K_AddressType";
}
