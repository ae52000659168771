using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.Profiles.Endpoints.Add;
using NormeLin.HttpServices.Profiles.Dto;
using NormeLin.Services.DataBase.Profiles;

namespace NormeLin.Application.Profiles.Endpoints.Add;

/// <summary>
/// Generic add handler that stores DataProfileDto through IDbProfileService and returns ProfileDto.
/// </summary>
public partial class AddProfileHandler(
    ILogger<AddProfileHandler> logger,
    IMapper mapper,
    IDbProfileService dbService)

    : AddCommandHandler<AddProfileCommandDto, ProfileDto, IDbProfileService, DataProfileDto>(logger, mapper, dbService)
{


}
