/*
 * Binds the generic get-items-by-ids endpoint to profiles with GetProfileByIdsQueryDto as the
 * query and ProfileDto as the item type, and GetItemsByIdsEndpoint does all the request handling.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetItemsByIds;
using NormeLin.HttpServices;
using NormeLin.HttpServices.Profiles.Dto;
using NormeLin.HttpServices.Profiles.Endpoints.GetByIds;

namespace NormeLin.Application.Profiles.Endpoints.GetByIds;

public class GetProfileByIdsEndpoint(
    IBackend backend, 
    ILogger<GetProfileByIdsEndpoint> logger, 
    IHttpContextAccessor httpContextAccessor)

    : GetItemsByIdsEndpoint<GetProfileByIdsQueryDto, ProfileDto>(backend, logger, httpContextAccessor)
{
    /// <summary>
    /// Plural name because a single request can return several profiles.
    /// </summary>
    protected override string EntityName => "Profiles";
}
