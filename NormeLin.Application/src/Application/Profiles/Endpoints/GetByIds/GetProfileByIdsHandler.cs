/*
 * Answers multi-id profile lookups by inheriting GetItemsByIdsQueryHandler, typed with ProfileLink
 * and IDbProfileService, and passing it the logger, mapper and service.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Endpoints.GetItemsByIds;
using NormeLin.HttpServices.Profiles.Endpoints.GetByIds;
using NormeLin.HttpServices.Profiles.Dto;
using NormeLin.Services.DataBase.Profiles;

namespace NormeLin.Application.Profiles.Endpoints.GetByIds;

public class GetProfileByIdsHandler(
    ILogger<GetProfileByIdsHandler> logger,
    IMapper mapper,
    IDbProfileService dbService)

    : GetItemsByIdsQueryHandler<GetProfileByIdsQueryDto, ProfileDto, IDbProfileService, ProfileLink>(logger, mapper, dbService)
{

}
