/*
 * Specializes the generic get-all-items endpoint for contacts with the contact query and DTO
 * types. It forwards backend, logger and HTTP context accessor to the base and names the entity
 * K_Contact.
 */
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.Contacts.Dto;
using NormeLin.HttpServices.Contacts.Endpoints.GetAll;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace NormeLin.Application.Contacts.Endpoints.GetAll;

public class GetAllContactEndpoint : GetAllItemsEndpoint<GetAllContactQueryDto, ContactDto>
{
    public GetAllContactEndpoint(IBackend backend, ILogger<GetAllContactEndpoint> logger, IHttpContextAccessor httpContextAccessor)
        : base(backend, logger, httpContextAccessor)
    {
    }

    protected override string EntityName => "K_Contact";
}
