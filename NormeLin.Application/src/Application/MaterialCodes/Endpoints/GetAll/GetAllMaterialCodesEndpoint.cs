using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.MaterialCodes.Dto;
using NormeLin.HttpServices.MaterialCodes.Endpoints.GetAll;

namespace NormeLin.Application.MaterialCodes.Endpoints.GetAll;

/// <summary>
/// Backend Endpoint to Get All Material Codes
/// </summary>
public class GetAllMaterialCodesEndpoint(IBackend backend, ILogger<GetAllMaterialCodesEndpoint> logger,
        IHttpContextAccessor httpContextAccessor)
    : GetAllItemsEndpoint<GetAllMaterialCodeQueryDto, MaterialCodeDto>(backend,
        logger, httpContextAccessor)
{
    /// <inheritdoc />
    protected override string DisplayEntityName => "Material Codes";

    /// <inheritdoc />
    protected override string EntityName => "MaterialCodes";
}
