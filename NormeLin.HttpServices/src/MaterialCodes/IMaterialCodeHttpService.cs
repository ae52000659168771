/*
 * Declares the asynchronous list, lookup, add, update, delete and template operations for material
 * codes. Each one takes a dedicated query or command DTO and an optional cancellation token, and
 * returns a Result.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.MaterialCodes.Dto;
using NormeLin.HttpServices.MaterialCodes.Endpoints.Add;
using NormeLin.HttpServices.MaterialCodes.Endpoints.Delete;
using NormeLin.HttpServices.MaterialCodes.Endpoints.GetAll;
using NormeLin.HttpServices.MaterialCodes.Endpoints.GetById;
using NormeLin.HttpServices.MaterialCodes.Endpoints.GetTemplate;
using NormeLin.HttpServices.MaterialCodes.Endpoints.Update;
using System.Threading;
using System.Threading.Tasks;
using SpMaterialCode = NormeLin.HttpServices.MaterialCodes.Dto;

namespace NormeLin.HttpServices.MaterialCodes;

public interface IMaterialCodeHttpService
{
    Task<Result<ItemsResponseDto<MaterialCodeDto>>> GetAll(
        GetAllMaterialCodeQueryDto query,
        CancellationToken cancellationToken = default);

    Task<Result<MaterialCodeDto>> GetById(
        GetMaterialCodeByIdQueryDto query,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Add and Update both return a MaterialCodeDto.
    /// </summary>
    Task<Result<MaterialCodeDto>> Add(
        AddMaterialCodeCommandDto command,
        CancellationToken cancellationToken = default);

    Task<Result<MaterialCodeDto>> Update(
        UpdateMaterialCodeCommandDto command,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Delete returns a DeleteResponseDto rather than the material code itself.
    /// </summary>
    Task<Result<DeleteResponseDto>> Delete(
        DeleteMaterialCodeCommandDto command,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// The SpMaterialCode alias names the same Dto namespace that is already imported, so
    /// DataMaterialCodeDto resolves there either way.
    /// </summary>
    Task<Result<TemplateResponseDto<SpMaterialCode.DataMaterialCodeDto>>> GetTemplate(
        GetMaterialCodeTemplateQueryDto query,
        CancellationToken cancellationToken = default);
}
