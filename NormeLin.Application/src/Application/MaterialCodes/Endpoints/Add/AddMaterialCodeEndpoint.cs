using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.Add;
using NormeLin.HttpServices.MaterialCodes.Dto;
using NormeLin.HttpServices.MaterialCodes.Endpoints.Add;
using NormeLin.MaterialCodes;

namespace NormeLin.Application.MaterialCodes.Endpoints.Add;

/// <summary>
/// Endpoint to add new Material Code to database
/// </summary>
public class
    AddMaterialCodeEndpoint(IBackend backend, ILogger<AddMaterialCodeEndpoint> logger,
        IHttpContextAccessor httpContextAccessor)
    : AddEndpoint<AddMaterialCodeCommandDto, DataMaterialCodeDto, MaterialCodeDto>(backend, logger,
        httpContextAccessor)
{
    /// <inheritdoc />
    protected override string DisplayEntityName => "Material Code";

    /// <inheritdoc />
    protected override string EntityName => "MaterialCode";
}
