/*
 * Binds GetAllItemsQueryHandler to the country database service, with CountryLink and CountryDto
 * as its item types. CountryDtoMapper defines the CountryLink to CountryDto map between these same
 * two types.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using GarteVia.Core.SqlData.Dto;
using Microsoft.Extensions.Logging;
using NormeLin.HttpServices.Countries.Dto;
using NormeLin.HttpServices.Countries.Endpoints.GetAll;
using NormeLin.Services.DataBase.Countries;
using AutoMapper;

namespace NormeLin.Application.Countries.Endpoints.GetAll;

/// <summary>
/// IMapper is written with its namespace even though AutoMapper is imported; both forms name the
/// same interface.
/// </summary>
public class GetAllCountryHandler(
        ILogger<GetAllCountryHandler> logger,
        AutoMapper.IMapper mapper,
        IDbCountryService dbService
      ) : GetAllItemsQueryHandler<
            GetAllCountryQueryDto,
            CountryDto,
            IDbCountryService,
            CountryLink
          >(logger, mapper, dbService){

}
