/*
 * Declares the update-by-id endpoint for "profiles", binding UpdateProfileCommandDto as input,
 * DataProfileDto as the data shape and ProfileDto as the returned DTO.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.UpdateById;
using NormeLin.HttpServices.Profiles.Dto;
using NormeLin.HttpServices.Profiles.Endpoints.Update;

namespace NormeLin.Application.Profiles.Endpoints.Update;

public class UpdateProfileEndpoint :
    UpdateByIdEndpoint<UpdateProfileCommandDto, DataProfileDto, ProfileDto>
{
    protected override string EntityName => "profiles";
    
    public UpdateProfileEndpoint(
        IBackend backend, 
        ILogger<UpdateProfileEndpoint> logger,
        IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
    {
    }
}
