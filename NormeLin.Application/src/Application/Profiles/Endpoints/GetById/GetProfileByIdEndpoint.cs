/*
 * Binds the generic get-item-by-id endpoint to profiles with GetProfileByIdQueryDto as the query
 * and ProfileDto as the item type, and GetItemByIdEndpoint does the request handling through the
 * backend, logger and HTTP context accessor.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices;
using NormeLin.HttpServices.Profiles.Dto;
using NormeLin.HttpServices.Profiles.Endpoints.GetById;

namespace NormeLin.Application.Profiles.Endpoints.GetById;

public class GetProfileByIdEndpoint(
    IBackend backend, 
    ILogger<GetProfileByIdEndpoint> logger, 
    IHttpContextAccessor httpContextAccessor)

    : GetItemByIdEndpoint<GetProfileByIdQueryDto, ProfileDto>(backend, logger, httpContextAccessor)
{
    /// <summary>
    /// Singular name because this endpoint fetches one profile.
    /// </summary>
    protected override string EntityName => "Profile";

}
