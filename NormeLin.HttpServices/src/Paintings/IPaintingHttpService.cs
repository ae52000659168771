/*
 * Declares the asynchronous painting operations: list, lookup, multi-id lookup, add, update,
 * delete and template retrieval, each returning a Result and accepting an optional cancellation
 * token. The interface also inherits IApplicationHttpService and IService.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.Services;
using GarteVia.Core.Services.Http;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Paintings.Endpoints.GetById;
using NormeLin.HttpServices.Paintings.Endpoints.GetByIds;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Painting = NormeLin.HttpServices.Paintings.Dto;
using PaintingEndpoint = NormeLin.HttpServices.Paintings.Endpoints;

namespace NormeLin.HttpServices.Paintings;

public interface IPaintingHttpService : IApplicationHttpService, IService
{
    /// <summary>
    /// Parameter types are qualified through the PaintingEndpoint alias, and payload types through
    /// the Painting alias for the Dto namespace.
    /// </summary>
    Task<Result<ItemsResponseDto<Painting.PaintingDto>>> GetAll(
        PaintingEndpoint.GetAll.GetAllPaintingQueryDto query,
        CancellationToken cancellationToken = default);

    Task<Result<Painting.PaintingDto>> GetById(
        PaintingEndpoint.GetById.GetPaintingByIdQueryDto query,
        CancellationToken cancellationToken = default);

    Task<Result<Painting.PaintingDto>> Add(
        PaintingEndpoint.Add.AddPaintingCommandDto command,
        CancellationToken cancellationToken = default);

    Task<Result<Painting.PaintingDto>> Update(
        PaintingEndpoint.Update.UpdatePaintingCommandDto command,
        CancellationToken cancellationToken = default);

    Task<Result<DeleteResponseDto>> Delete(
        PaintingEndpoint.Delete.DeletePaintingCommandDto command,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// The template payload is DataPaintingDto, not the PaintingDto that the other calls return.
    /// </summary>
    Task<Result<TemplateResponseDto<Painting.DataPaintingDto>>> GetTemplate(
        PaintingEndpoint.GetTemplate.GetPaintingTemplateQueryDto query,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// GetByIds uses the directly imported query type and returns a read-only dictionary keyed by
    /// int rather than a list.
    /// </summary>
    Task<Result<IReadOnlyDictionary<int, Painting.PaintingDto>>> GetByIds(
        GetPaintingByIdsQueryDto query,
        CancellationToken cancellationToken = default);
}
