/*
 * Declares the asynchronous storage operations of an HTTP client, covering reads, writes and a
 * template request, alongside the members inherited from IApplicationHttpService and IService.
 * Every call takes a single query or command DTO and an optional cancellation token that defaults
 * to none, and yields a Result wrapping its payload.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.Services;
using GarteVia.Core.Services.Http;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Storages.Dto;
using NormeLin.HttpServices.Storages.Endpoints.Add;
using NormeLin.HttpServices.Storages.Endpoints.Delete;
using NormeLin.HttpServices.Storages.Endpoints.GetAll;
using NormeLin.HttpServices.Storages.Endpoints.GetById;
using NormeLin.HttpServices.Storages.Endpoints.GetByIds;
using NormeLin.HttpServices.Storages.Endpoints.GetTemplate;
using NormeLin.HttpServices.Storages.Endpoints.Update;

namespace NormeLin.HttpServices.Storages;

public interface IStorageHttpService
    : IApplicationHttpService,
        IService
{
    Task<Result<ItemsResponseDto<StorageDto>>> GetAll(
        GetAllStorageQueryDto query,
        CancellationToken cancellationToken = default
    );

    Task<Result<StorageDto>> GetById(
        GetStorageByIdQueryDto query,
        CancellationToken cancellationToken = default
    );

    Task<Result<StorageDto>> Add(
        AddStorageCommandDto command,
        CancellationToken cancellationToken = default
    );

    Task<Result<StorageDto>> Update(
        UpdateStorageCommandDto command,
        CancellationToken cancellationToken = default
    );

    Task<Result<DeleteResponseDto>> Delete(
        DeleteStorageCommandDto command,
        CancellationToken cancellationToken = default
    );

    /// <summary>
    /// The template comes back as the shared generic TemplateResponseDto over DataStorageDto rather
    /// than as a storage-specific type.
    /// </summary>
    Task<Result<TemplateResponseDto<DataStorageDto>>> GetTemplate(
        GetStorageTemplateQueryDto query,
        CancellationToken cancellationToken = default
    );

    /// <summary>
    /// Batch lookup returns a read-only dictionary keyed by int, so a caller indexes the results
    /// instead of scanning a list.
    /// </summary>
    Task<Result<IReadOnlyDictionary<int, StorageDto>>> GetByIds(
        GetStorageByIdsQueryDto query,
        CancellationToken cancellationToken = default
    );
}
