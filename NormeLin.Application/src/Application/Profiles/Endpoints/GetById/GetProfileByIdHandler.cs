/*
 * Answers single-profile lookups by inheriting GetItemByIdQueryHandler, typed with
 * GetProfileByIdQueryDto, ProfileDto, IDbProfileService and ProfileLink, and passing it the
 * logger, mapper and service.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices;
using NormeLin.HttpServices.Profiles.Endpoints.GetById;
using NormeLin.HttpServices.Profiles.Dto;
using NormeLin.Services.DataBase.Profiles;

namespace NormeLin.Application.Profiles.Endpoints.GetById;

public class GetProfileByIdHandler(
    ILogger<GetProfileByIdHandler> logger,
    IMapper mapper,
    IDbProfileService dbService)

    : GetItemByIdQueryHandler<GetProfileByIdQueryDto, ProfileDto, IDbProfileService, ProfileLink>(logger, mapper, dbService)
{

}
