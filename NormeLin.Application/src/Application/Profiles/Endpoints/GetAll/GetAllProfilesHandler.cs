using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices;
using NormeLin.HttpServices.Profiles.Endpoints.GetAll;
using NormeLin.HttpServices.Profiles.Dto;
using NormeLin.Services.DataBase.Profiles;

namespace NormeLin.Application.Profiles.Endpoints.GetAll;

/// <summary>
/// Generic list handler over IDbProfileService. Unlike the id handlers, it takes no link type
/// argument.
/// </summary>
public partial class GetAllProfilesHandler(
    ILogger<GetAllProfilesHandler> logger,
    IMapper mapper,
    IDbProfileService dbService)

    : GetItemsQueryHandler<GetAllProfileQueryDto, ProfileDto, IDbProfileService>(logger, mapper, dbService)
{

}
