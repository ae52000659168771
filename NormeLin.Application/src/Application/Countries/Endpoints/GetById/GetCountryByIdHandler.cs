/*
 * Binds GetItemByIdQueryHandler to the country database service, CountryLink and CountryDto,
 * forwarding logger, mapper and service without adding members.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using Microsoft.Extensions.Logging;
using NormeLin.HttpServices.Countries.Endpoints.GetById;
using NormeLin.Services.DataBase.Countries;
using AutoMapper;

namespace NormeLin.Application.Countries.Endpoints.GetById;

/// <summary>
/// The reply type is written out from HttpServices because this file imports no DTO namespace; the
/// name resolves through the enclosing NormeLin namespace.
/// </summary>
public class GetCountryByIdHandler(
        ILogger<GetCountryByIdHandler> logger,
        IMapper mapper,
        IDbCountryService dbService
      ) : GetItemByIdQueryHandler<
            GetCountryByIdQueryDto,
            HttpServices.Countries.Dto.CountryDto,
            IDbCountryService,
            CountryLink
          >(logger, mapper, dbService) {

}
