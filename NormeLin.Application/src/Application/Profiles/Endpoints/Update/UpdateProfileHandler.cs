/*
 * Handles profile update commands by closing the generic id-based update handler over the command,
 * ProfileDto, the profile database service and DataProfileDto, with no behaviour of its own beyond
 * passing dependencies to the base.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using NormeLin.Application.Profiles.Endpoints.Update;
using NormeLin.HttpServices.Profiles.Endpoints.Update;
using NormeLin.HttpServices.Profiles.Dto;
using NormeLin.Services.DataBase.Profiles;

namespace NormeLin.Application.Profiles.Endpoints.Update;

public partial class UpdateProfileHandler: 
    IdUpdateCommandHandler<UpdateProfileCommandDto, ProfileDto,IDbProfileService, DataProfileDto>
{
    public UpdateProfileHandler(
        ILogger<UpdateProfileHandler> logger, 
        IMapper mapper,
        IDbProfileService dbService) : base(logger,mapper,dbService)
    {
        
    }
}
