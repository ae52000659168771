/*
 * Declares the asynchronous material operations: list, single and multi-id lookup, add, update,
 * single and batch delete, template retrieval and batch save. Each takes a query or command DTO
 * and an optional cancellation token and returns a Result, and the interface also inherits
 * IApplicationHttpService and IService.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.Services;
using GarteVia.Core.Services.Http;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Materials.Dto;
using NormeLin.HttpServices.Materials.Endpoints.Add;
using NormeLin.HttpServices.Materials.Endpoints.Delete;
using NormeLin.HttpServices.Materials.Endpoints.DeleteItems;
using NormeLin.HttpServices.Materials.Endpoints.GetAll;
using NormeLin.HttpServices.Materials.Endpoints.GetById;
using NormeLin.HttpServices.Materials.Endpoints.GetByIds;
using NormeLin.HttpServices.Materials.Endpoints.GetTemplate;
using NormeLin.HttpServices.Materials.Endpoints.SaveItems;
using NormeLin.HttpServices.Materials.Endpoints.Update;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace NormeLin.HttpServices.Materials;

public interface IMaterialHttpService : IApplicationHttpService, IService
{
    Task<Result<ItemsResponseDto<MaterialDto>>> GetAll(
        GetAllMaterialQueryDto query,
        CancellationToken cancellationToken = default);

    Task<Result<MaterialDto>> GetById(
        GetMaterialByIdQueryDto query,
        CancellationToken cancellationToken = default);

    Task<Result<MaterialDto>> Add(
        AddMaterialCommandDto command,
        CancellationToken cancellationToken = default);

    Task<Result<MaterialDto>> Update(
        UpdateMaterialCommandDto command,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Single delete returns a DeleteResponseDto, while the DeleteMaterialsCommandDto overload
    /// below returns an int. Overload resolution picks between them by command type alone.
    /// </summary>
    Task<Result<DeleteResponseDto>> Delete(
        DeleteMaterialCommandDto command,
        CancellationToken cancellationToken = default);

    Task<Result<TemplateResponseDto<DataMaterialDto>>> GetTemplate(
        GetMaterialTemplateQueryDto query,
        CancellationToken cancellationToken = default);

    Task<Result<int>> Delete(
        DeleteMaterialsCommandDto command,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns a read-only dictionary keyed by int, whereas the material-type service's GetByIds,
    /// which takes this same query type, returns a list.
    /// </summary>
    Task<Result<IReadOnlyDictionary<int, MaterialDto>>> GetByIds(
        GetMaterialByIdsQueryDto query,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// SaveMaterials takes a SaveMaterialsCommandDto and returns the resulting materials as a
    /// read-only list.
    /// </summary>
    Task<Result<IReadOnlyList<MaterialDto>>> SaveMaterials(
        SaveMaterialsCommandDto command,
        CancellationToken cancellationToken = default);
}
