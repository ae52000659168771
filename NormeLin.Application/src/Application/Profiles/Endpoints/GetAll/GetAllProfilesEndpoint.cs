/*
 * Binds the generic get-all-items endpoint to profiles with GetAllProfileQueryDto as the query and
 * ProfileDto as the item type, leaving request handling to GetAllItemsEndpoint.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices;
using NormeLin.HttpServices.Profiles.Dto;
using NormeLin.HttpServices.Profiles.Endpoints.GetAll;

namespace NormeLin.Application.Profiles.Endpoints.GetAll;

public class GetAllProfilesEndpoint(
    IBackend backend, 
    ILogger<GetAllProfilesEndpoint> logger, 
    IHttpContextAccessor httpContextAccessor)

    : GetAllItemsEndpoint<GetAllProfileQueryDto, ProfileDto>(backend, logger, httpContextAccessor)
{
    /// <summary>
    /// Plural here because this endpoint returns a collection, as GetProfileByIdsEndpoint also
    /// does.
    /// </summary>
    protected override string EntityName => "Profiles";

}
