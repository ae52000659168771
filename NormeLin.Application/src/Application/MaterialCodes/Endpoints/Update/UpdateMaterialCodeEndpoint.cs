using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.UpdateById;
using NormeLin.HttpServices.MaterialCodes.Dto;
using NormeLin.HttpServices.MaterialCodes.Endpoints.Update;
using NormeLin.MaterialCodes;

namespace NormeLin.Application.MaterialCodes.Endpoints.Update;

/// <summary>
/// Endpoint to update existing Material Code in database
/// </summary>
public class UpdateMaterialCodeEndpoint(IBackend backend, ILogger<UpdateMaterialCodeEndpoint> logger,
    IHttpContextAccessor httpContextAccessor)
    : UpdateByIdEndpoint<UpdateMaterialCodeCommandDto, DataMaterialCodeDto, MaterialCodeDto>(backend, logger,
        httpContextAccessor)
{
    /// <inheritdoc />
    protected override string DisplayEntityName => "Material Code";

    /// <inheritdoc />
    protected override string EntityName => "MaterialCode";
}
