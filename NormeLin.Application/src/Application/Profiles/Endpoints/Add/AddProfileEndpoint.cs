/*
 * Binds the generic add endpoint to profiles through AddProfileCommandDto, DataProfileDto and
 * ProfileDto, while AddEndpoint handles the request using the backend, logger and HTTP context
 * accessor.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.Add;
using NormeLin.HttpServices.Profiles.Dto;
using NormeLin.HttpServices.Profiles.Endpoints.Add;

namespace NormeLin.Application.Profiles.Endpoints.Add;

public class AddProfileEndpoint(
    IBackend backend, 
    ILogger<AddProfileEndpoint> logger, 
    IHttpContextAccessor httpContextAccessor)

    : AddEndpoint<AddProfileCommandDto, DataProfileDto, ProfileDto>(backend, logger, httpContextAccessor)
{
    /// <summary>
    /// Entity name handed to the base endpoint as a string.
    /// </summary>
    protected override string EntityName => "Profile";

}
