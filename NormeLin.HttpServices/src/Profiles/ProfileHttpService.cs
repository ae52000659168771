/*
 * Exposes profile operations as calls to a remote HTTP API. Each method turns one command or query
 * object into an HTTP verb and a relative route, then hands off to an inherited helper that
 * returns the typed response wrapped in a Result. The class keeps no state of its own. GetByIds is
 * the one method that uses a separate batch helper instead of a single endpoint call. Replacing a
 * profile takes two calls, with the Guid passed to the status call tying it to the replacement it
 * tracks.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Net.Mime;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http.HttpResults;
using GarteVia.Core.Context;
using GarteVia.Core.Dto.WorkUnit;
using GarteVia.Core.Endpoints.WorkUnit;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Http;
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.Profiles.Dto;
using NormeLin.HttpServices.Profiles.Endpoints;
using ObvaTec.Enums;
using NormeLin.HttpServices.Profiles.Endpoints.Add;
using NormeLin.HttpServices.Profiles.Endpoints.Delete;
using NormeLin.HttpServices.Profiles.Endpoints.GetAll;
using NormeLin.HttpServices.Profiles.Endpoints.GetById;
using NormeLin.HttpServices.Profiles.Endpoints.GetByIds;
using NormeLin.HttpServices.Profiles.Endpoints.GetImage;
using NormeLin.HttpServices.Profiles.Endpoints.GetProfileIdForStock;
using NormeLin.HttpServices.Profiles.Endpoints.GetTemplate;
using NormeLin.HttpServices.Profiles.Endpoints.ReplaceProfile;
using NormeLin.HttpServices.Profiles.Endpoints.ReplaceProfileStatus;
using NormeLin.HttpServices.Profiles.Endpoints.Update;
using ObvaTec.Process;
namespace NormeLin.HttpServices.Profiles;

/// <summary>
/// The constructor passes both dependencies straight to DataHttpService, so request sending and
/// user context are handled by the base class.
/// </summary>
public class ProfileHttpService(IHttpService httpService, IUserContext userContext) : DataHttpService(httpService, userContext), IProfileHttpService
{

    public async Task<Result<ProfileDto>> Add(
        AddProfileCommandDto command, CancellationToken cancellationToken)
    {
        // Only command.Data is sent as the body, not the whole command. The server therefore sees
        // the profile data without any wrapper.
        return await CallEndpoint<DataProfileDto, ProfileDto>(HttpMethodType.Post, $"profile", command.Data, cancellationToken);
    }

    public async Task<Result<DeleteResponseDto>> Delete(DeleteProfileCommandDto command, CancellationToken cancellationToken)
    {
        // The id appears in the route, and the full command is also passed as the payload.
        return await CallEndpoint<DeleteProfileCommandDto, DeleteResponseDto>(HttpMethodType.Delete, $"profile/{command.Id}", command, cancellationToken);
    }

    public async Task<Result<ItemsResponseDto<ProfileDto>>> GetAll(GetAllProfileQueryDto query, CancellationToken cancellationToken)
    {
        // Both filters go into the query string through their default string form, while the query
        // object is still passed as the payload argument.
        return await CallEndpoint<GetAllProfileQueryDto, ItemsResponseDto<ProfileDto>>(HttpMethodType.Get, $"profile?ProfileCategory={query.ProfileCategory}&AdditionalProperties={query.AdditionalProperties}", query, cancellationToken);
    }

    public async Task<Result<ProfileDto>> GetById(GetProfileByIdQueryDto query, CancellationToken cancellationToken)
    {
        return await CallEndpoint<GetProfileByIdQueryDto, ProfileDto>(HttpMethodType.Get, $"profile/{query.Id}?AdditionalProperties={query.AdditionalProperties}", query, cancellationToken);
    }

    public async Task<Result<IReadOnlyDictionary<int, ProfileDto>>> GetByIds(GetProfileByIdsQueryDto query, CancellationToken cancellationToken)
    {
        // The ids go to the batch helper, and the profile => profile.Id selector tells it which
        // field keys the returned dictionary.
        return await GetByIdsAsync<ProfileDto>("Profiles/GetItemsByIdsQueryDto", query.Ids, profile => profile.Id, null, cancellationToken);
    }
    public async Task<Result<FileContentHttpResult>> GetImage(GetProfileImageQueryDto query, CancellationToken cancellationToken)
    {
        // Typing the response as FileContentHttpResult lets the image come back as file content,
        // not as a JSON DTO.
        return await CallEndpoint<GetProfileImageQueryDto, FileContentHttpResult>(HttpMethodType.Get, $"profile/{query.Id}/image", query, cancellationToken);
    }

    public async Task<Result<GetProfileIdForStockResponseDto>> GetProfileIdForStock(GetProfileIdForStockQueryDto command, CancellationToken cancellationToken)
    {
        // This lookup uses POST on a Stock route, not a GET under profile, with the query object
        // as the payload.
        return await CallEndpoint<GetProfileIdForStockQueryDto, GetProfileIdForStockResponseDto>(HttpMethodType.Post, $"Stock/Profile", command, cancellationToken);
    }

    public async Task<Result<ProfileTemplateResponseDto>> GetTemplate(GetProfileTemplateQueryDto query, CancellationToken cancellationToken)
    {
        // The category becomes a route segment here, where GetAll sends it as a query parameter.
        return await CallEndpoint<GetProfileTemplateQueryDto, ProfileTemplateResponseDto>(HttpMethodType.Get, $"profile/template/{query.ProfileCategory}", query, cancellationToken);
    }

    public async Task<Result<IWorkUnitBuilder>> ReplaceProfile(
        ReplaceProfileCommandDto command, CancellationToken cancellationToken)
    {
        // Both the current and the replacement id are route segments; the response is a work-unit
        // builder, and its progress is read through ReplaceProfileStatus.
        return await CallEndpoint<ReplaceProfileCommandDto, IWorkUnitBuilder>(HttpMethodType.Post, $"profile/{command.Id}/{command.NewId}", command, cancellationToken);
    }

    public async Task<Result<WorkUnitStatusResult<WorkUnitStatusDto>>> ReplaceProfileStatus(
        ReplaceProfileStatusQueryDto command, CancellationToken cancellationToken)
    {
        // The Guid goes in the route, and both log settings travel as query parameters next to it.
        return await CallEndpoint<ReplaceProfileStatusQueryDto, WorkUnitStatusResult<WorkUnitStatusDto>>(HttpMethodType.Get, $"profile/replaceAndMigrate/status/{command.Guid}?MinimumLogLevel={command.MinimumLogLevel}&MinimumLogIndex={command.MinimumLogIndex}", command, cancellationToken);
    }

    public async Task<Result<ProfileDto>> Update(
        UpdateProfileCommandDto command, CancellationToken cancellationToken)
    {
        // Update uses PATCH on the same route shape as Delete, but sends only command.Data, as Add
        // does.
        return await CallEndpoint<DataProfileDto, ProfileDto>(HttpMethodType.Patch, $"profile/{command.Id}", command.Data, cancellationToken);
    }
}
