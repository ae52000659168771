/*
 * Lists addresses over HTTP. GetAll passes the query, a GET verb and the Addresses endpoint name
 * to the inherited CallEndpoint, whose item list comes back wrapped in a Result.
 */
using GarteVia.Core.Context;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Http;
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.Addresses.Dto;
using NormeLin.HttpServices.Addresses.Endpoints.GetAll;
using ObvaTec.Enums;

namespace NormeLin.HttpServices.Addresses;

public class AddressHttpService(IHttpService httpService, IUserContext userContext)
  : DataHttpService(httpService, userContext), IAddressHttpService
{
  public async Task<Result<ItemsResponseDto<AddressDto>>> GetAll(
    GetAllAddressQueryDto query, CancellationToken cancellationToken) =>
    await CallEndpoint<GetAllAddressQueryDto, ItemsResponseDto<AddressDto>>(HttpMethodType.Get, ApiEndpointNames.Addresses, query,
      cancellationToken);
}
