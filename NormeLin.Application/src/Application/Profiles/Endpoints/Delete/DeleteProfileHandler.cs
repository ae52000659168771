/*
 * Handles profile delete commands by inheriting IdDeleteCommandHandler, keyed by ProfileLink and
 * given the logger, mapper and IDbProfileService it needs.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Endpoints.DeleteById;
using NormeLin.Services.DataBase.Profiles;
using NormeLin.Profiles;
using NormeLin.HttpServices.Profiles.Endpoints.Delete;

namespace NormeLin.Application.Profiles.Endpoints.Delete;

public class DeleteProfileHandler(
    ILogger<DeleteProfileHandler> logger,
    IMapper mapper,
    IDbProfileService dbService)

    : IdDeleteCommandHandler<DeleteProfileCommandDto, IDbProfileService, ProfileLink>(
        logger, mapper, dbService)
{

}
