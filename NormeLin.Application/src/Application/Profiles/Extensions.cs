/*
 * Registers the profile endpoints on one route group, so each endpoint's Route is resolved
 * relative to that group's prefix. Each MapEndpoint call names one endpoint class, and an endpoint
 * class left out here is not mapped by this method.
 */
using Microsoft.AspNetCore.Routing;
using GarteVia.Core.Extensions.Mediator;
using NormeLin.Application.Profiles.Endpoints.Delete;
using NormeLin.Application.Profiles.Endpoints.GetAll;
using NormeLin.Application.Profiles.Endpoints.GetById;
using NormeLin.Application.Profiles.Endpoints.GetImage;
using NormeLin.Application.Profiles.Endpoints.GetProfileIdForStock;
using NormeLin.Application.Profiles.Endpoints.GetProfilesForMaterial;
using NormeLin.Application.Profiles.Endpoints.GetTemplate;
using NormeLin.Application.Profiles.Endpoints.Patch;
using NormeLin.Application.Profiles.Endpoints.Post;
using NormeLin.Application.Profiles.Endpoints.Put;

namespace NormeLin.Application.Profiles;

public static partial class Extensions {
    public static void MapProfileEndpoints(this RouteGroupBuilder group) {
        group.MapEndpoint<GetAllProfilesEndpoint>();
        group.MapEndpoint<GetProfileByIdEndpoint>();
        group.MapEndpoint<GetProfilesForMaterialEndpoint>();
        group.MapEndpoint<GetProfileIdForStockEndpoint>();
        group.MapEndpoint<GetProfileTemplateEndpoint>();

        group.MapEndpoint<GetProfileImageEndpoint>();



        // Each write operation below is registered as both a single-item endpoint and a list
        // endpoint, except delete, which has only the single-item form.
        group.MapEndpoint<PostProfileEndpoint>();
        group.MapEndpoint<PostProfileListEndpoint>();

        group.MapEndpoint<PutProfileEndpoint>();
        group.MapEndpoint<PutProfileListEndpoint>();

        group.MapEndpoint<PatchProfileEndpoint>();
        group.MapEndpoint<PatchProfileListEndpoint>();

        group.MapEndpoint<DeleteProfileEndpoint>();
    }
}
