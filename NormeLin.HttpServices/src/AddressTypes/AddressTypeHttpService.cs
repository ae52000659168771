using GarteVia.Core.Context;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Http;
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.AddressTypes.Dto;
using NormeLin.HttpServices.AddressTypes.Endpoints;
using NormeLin.HttpServices.AddressTypes.Endpoints.GetAll;
using ObvaTec.Enums;

namespace NormeLin.HttpServices.AddressTypes;

/// <summary>
/// The base DataHttpService gets the same HTTP service and user context, and the endpoint calls
/// below go through its CallEndpoint.
/// </summary>
public class AddressTypeHttpService(IHttpService httpService, IUserContext userContext) : DataHttpService(httpService, userContext), IAddressTypeHttpService
{
    /// <summary>
    /// This is an explicit interface implementation, so it can only be called through
    /// IAddressTypeHttpService, not on the class. It sends the empty query as a GET to the AddressTypes
    /// GetAll endpoint and returns its Result unchanged.
    /// </summary>
    async Task<Result<ItemsResponseDto<AddressTypeDto>>> IAddressTypeHttpService.GetAll(GetAllAddressTypeQueryDto query, CancellationToken cancellationToken) => await CallEndpoint<GetAllAddressTypeQueryDto, ItemsResponseDto<AddressTypeDto>>(HttpMethodType.Get, EndpointCalls.AddressTypes.GetAll, query, cancellationToken);
}
