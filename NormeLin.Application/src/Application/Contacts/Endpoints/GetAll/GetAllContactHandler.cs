/*
 * Binds the generic get-all-items query handler to contacts, pairing the contact query and
 * ContactDto with the contact database service and ContactLink records. Its constructor only
 * forwards logger, mapper and service.
 */
using AutoMapper;
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.Contacts.Dto;
using NormeLin.HttpServices.Contacts.Endpoints.GetAll;
using NormeLin.Services.DataBase.Contacts;
using Microsoft.Extensions.Logging;

namespace NormeLin.Application.Contacts.Endpoints.GetAll;

public class GetAllContactHandler : GetAllItemsQueryHandler<GetAllContactQueryDto, ContactDto, IDbContactService, ContactLink>
{
    public GetAllContactHandler(ILogger<GetAllContactHandler> logger, IMapper mapper, IDbContactService dbService)
        : base(logger, mapper, dbService)
    {
    }
}
