/*
 * Declares the asynchronous material-type operations: list, single and multi-id lookup, add,
 * update, single and batch delete, template retrieval and batch save. Each takes a query or
 * command DTO and an optional cancellation token and returns a Result.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.MaterialTypes.Dto;
using NormeLin.HttpServices.MaterialTypes.Endpoints.Add;
using NormeLin.HttpServices.MaterialTypes.Endpoints.Delete;
using NormeLin.HttpServices.MaterialTypes.Endpoints.DeleteItems;
using NormeLin.HttpServices.MaterialTypes.Endpoints.GetAll;
using NormeLin.HttpServices.MaterialTypes.Endpoints.GetById;
using NormeLin.HttpServices.MaterialTypes.Endpoints.GetTemplate;
using NormeLin.HttpServices.MaterialTypes.Endpoints.SaveItems;
using NormeLin.HttpServices.MaterialTypes.Endpoints.Update;
using NormeLin.HttpServices.Materials.Endpoints.GetByIds;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SpMaterialType = NormeLin.HttpServices.MaterialTypes.Dto;

namespace NormeLin.HttpServices.MaterialTypes;

public interface IMaterialTypeHttpService
{
    Task<Result<ItemsResponseDto<MaterialTypeDto>>> GetAll(
        GetAllMaterialTypeQueryDto query,
        CancellationToken cancellationToken = default);

    Task<Result<MaterialTypeDto>> GetById(
        GetMaterialTypeByIdQueryDto query,
        CancellationToken cancellationToken = default);

    Task<Result<MaterialTypeDto>> Add(
        AddMaterialTypeCommandDto command,
        CancellationToken cancellationToken = default);

    Task<Result<MaterialTypeDto>> Update(
        UpdateMaterialTypeCommandDto command,
        CancellationToken cancellationToken = default);

    Task<Result<DeleteResponseDto>> Delete(
        DeleteMaterialTypeCommandDto command,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// The SpMaterialType alias points at the already imported MaterialTypes.Dto namespace, so it
    /// only qualifies DataMaterialTypeDto.
    /// </summary>
    Task<Result<TemplateResponseDto<SpMaterialType.DataMaterialTypeDto>>> GetTemplate(
        GetMaterialTypeTemplateQueryDto query,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// This Delete overload differs from the one above only in its command type:
    /// DeleteMaterialTypesCommandDto yields an int, while DeleteMaterialTypeCommandDto yields a
    /// DeleteResponseDto.
    /// </summary>
    Task<Result<int>> Delete(
        DeleteMaterialTypesCommandDto command,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// The query type comes from the Materials GetByIds endpoint namespace, the same type the
    /// material service uses, but here the result is a list rather than a dictionary.
    /// </summary>
    Task<Result<IReadOnlyList<MaterialTypeDto>>> GetByIds(
        GetMaterialByIdsQueryDto query,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// SaveMaterials takes a SaveMaterialTypesCommandDto and returns a read-only list of material
    /// types.
    /// </summary>
    Task<Result<IReadOnlyList<MaterialTypeDto>>> SaveMaterials(
        SaveMaterialTypesCommandDto command,
        CancellationToken cancellationToken = default);
}
