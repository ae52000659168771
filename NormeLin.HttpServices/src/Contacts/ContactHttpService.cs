/*
 * Fetches contacts over HTTP: GetAll passes the caller's query to the inherited CallEndpoint as a
 * POST to the Contact/GetAll route and returns its wrapped list of contacts.
 */
using System.Threading;
using System.Threading.Tasks;
using GarteVia.Core.Context;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Http;
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.Contacts.Dto;
using NormeLin.HttpServices.Contacts.Endpoints.GetAll;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;

namespace NormeLin.HttpServices.Contacts;

public class ContactHttpService(
    IHttpService httpService,
    IUserContext userContext
) : DataHttpService(httpService, userContext), IContactHttpService
{
    /// <summary>
    /// Callers may omit the token, which then defaults to none and cannot cancel the call.
    /// </summary>
    public async Task<Result<ItemsResponseDto<ContactDto>>> GetAll(
        GetAllContactQueryDto query,
        CancellationToken cancellationToken = default
    )
        => await CallEndpoint<GetAllContactQueryDto, ItemsResponseDto<ContactDto>>(
            ObvaTec.Enums.HttpMethodType.Post,
            "Contact/GetAll",
            query,
            cancellationToken
        );
}
