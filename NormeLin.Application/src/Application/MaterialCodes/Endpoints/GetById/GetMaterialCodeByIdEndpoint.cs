using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices.MaterialCodes.Dto;
using NormeLin.HttpServices.MaterialCodes.Endpoints.GetById;

namespace NormeLin.Application.MaterialCodes.Endpoints.GetById;

/// <summary>
/// Backend Endpoint to Get Single Material Code by Id
/// </summary>
public class GetMaterialCodeByIdEndpoint(IBackend backend, ILogger<GetMaterialCodeByIdEndpoint> logger,
        IHttpContextAccessor httpContextAccessor)
    : GetItemByIdEndpoint<GetMaterialCodeByIdQueryDto, MaterialCodeDto>(
        backend, logger, httpContextAccessor)
{
    /// <inheritdoc />
    protected override string EntityName => "MaterialCode";

    /// <inheritdoc />
    protected override string DisplayEntityName => "Material Code";
}
