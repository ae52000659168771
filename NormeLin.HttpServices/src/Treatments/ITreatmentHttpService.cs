/*
 * Declares the asynchronous treatment operations of an HTTP client, reads and writes without a
 * template or name lookup, on top of the members of IApplicationHttpService and IService. Each
 * method takes a single query or command DTO and an optional cancellation token defaulting to
 * none, and yields a Result around its payload.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.Services;
using GarteVia.Core.Services.Http;
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.Treatments.Dto;
using NormeLin.HttpServices.Treatments.Endpoints.Add;
using NormeLin.HttpServices.Treatments.Endpoints.Delete;
using NormeLin.HttpServices.Treatments.Endpoints.GetAll;
using NormeLin.HttpServices.Treatments.Endpoints.GetById;
using NormeLin.HttpServices.Treatments.Endpoints.GetByIds;
using NormeLin.HttpServices.Treatments.Endpoints.Update;

namespace NormeLin.HttpServices.Treatments;

public interface ITreatmentHttpService
    : IApplicationHttpService,
        IService
{
    Task<Result<TreatmentDto>> GetById(
        GetTreatmentByIdQueryDto query,
        CancellationToken cancellationToken = default
    );

    Task<Result<ItemsResponseDto<TreatmentDto>>> GetAll(
        GetAllTreatmentQueryDto query,
        CancellationToken cancellationToken = default
    );

    Task<Result<TreatmentDto>> Add(
        AddTreatmentCommandDto command,
        CancellationToken cancellationToken = default
    );

    Task<Result<DeleteResponseDto>> Delete(
        DeleteTreatmentCommandDto command,
        CancellationToken cancellationToken = default
    );

    Task<Result<TreatmentDto>> Update(
        UpdateTreatmentCommandDto command,
        CancellationToken cancellationToken = default
    );

    /// <summary>
    /// Batch lookup returns a read-only dictionary keyed by int, letting callers index results
    /// directly instead of scanning a list.
    /// </summary>
    Task<Result<IReadOnlyDictionary<int, TreatmentDto>>> GetByIds(
        GetTreatmentByIdsQueryDto query,
        CancellationToken cancellationToken = default
    );
}
