using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.DeleteById;
using NormeLin.HttpServices.MaterialCodes.Endpoints.Delete;

namespace NormeLin.Application.MaterialCodes.Endpoints.Delete;

/// <summary>
/// Endpoint to delete Material Code from database
/// </summary>
public class
    DeleteMaterialCodeEndpoint(IBackend backend, ILogger<DeleteMaterialCodeEndpoint> logger,
        IHttpContextAccessor httpContextAccessor)
    : DeleteByIdEndpoint<DeleteMaterialCodeCommandDto>(backend, logger, httpContextAccessor)
{
    /// <inheritdoc />
    protected override string DisplayEntityName => "Material Code";

    /// <inheritdoc />
    protected override string EntityName => "MaterialCode";
}
