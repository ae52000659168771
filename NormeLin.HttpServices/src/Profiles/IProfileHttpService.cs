/*
 * Declares the asynchronous operations a profile HTTP client offers, on top of the members of
 * IApplicationHttpService and IService. Every method takes one query or command DTO plus an
 * optional cancellation token that defaults to none, and returns a Result wrapping its payload, so
 * callers unwrap a Result to reach the data. Reads cover listing, single and batch lookup, a
 * template, an image and a stock-to-profile id lookup. Writes cover add, update, delete and
 * profile replacement.
 */
using Microsoft.AspNetCore.Http.HttpResults;
using GarteVia.Core.Dto.WorkUnit;
using GarteVia.Core.Endpoints.WorkUnit;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services;
using GarteVia.Core.Services.Http;
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.Profiles.Dto;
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

public interface IProfileHttpService
    : IApplicationHttpService,
        IService
{
    Task<Result<ItemsResponseDto<ProfileDto>>> GetAll(
        GetAllProfileQueryDto query,
        CancellationToken cancellationToken = default
    );

    Task<Result<ProfileDto>> GetById(
        GetProfileByIdQueryDto query,
        CancellationToken cancellationToken = default
    );

    Task<Result<ProfileDto>> Add(
        AddProfileCommandDto command,
        CancellationToken cancellationToken = default
    );

    Task<Result<ProfileDto>> Update(
        UpdateProfileCommandDto command,
        CancellationToken cancellationToken = default
    );

    Task<Result<DeleteResponseDto>> Delete(
        DeleteProfileCommandDto command,
        CancellationToken cancellationToken = default
    );

    Task<Result<ProfileTemplateResponseDto>> GetTemplate(
        GetProfileTemplateQueryDto query,
        CancellationToken cancellationToken = default
    );

    /// <summary>
    /// Returns the image as an ASP.NET Core FileContentHttpResult, which holds the file bytes and
    /// content type, so it can be returned as an HTTP response as it is.
    /// </summary>
    Task<Result<FileContentHttpResult>> GetImage(
        GetProfileImageQueryDto query,
        CancellationToken cancellationToken = default
    );

    Task<Result<GetProfileIdForStockResponseDto>> GetProfileIdForStock(
        GetProfileIdForStockQueryDto command,
        CancellationToken cancellationToken = default
    );

    /// <summary>
    /// Gives back an IWorkUnitBuilder rather than a ProfileDto, so replacement is expressed as a
    /// work unit; ReplaceProfileStatus returns a WorkUnitStatusResult.
    /// </summary>
    Task<Result<IWorkUnitBuilder>> ReplaceProfile(
        ReplaceProfileCommandDto command,
        CancellationToken cancellationToken = default
    );

    Task<
        Result<WorkUnitStatusResult<WorkUnitStatusDto>>
    > ReplaceProfileStatus(
        ReplaceProfileStatusQueryDto command,
        CancellationToken cancellationToken = default
    );

    /// <summary>
    /// Returns a read-only dictionary keyed by int instead of a list, so callers look up each
    /// profile by key rather than by position.
    /// </summary>
    Task<Result<IReadOnlyDictionary<int, ProfileDto>>> GetByIds(
        GetProfileByIdsQueryDto query,
        CancellationToken cancellationToken = default
    );
}
