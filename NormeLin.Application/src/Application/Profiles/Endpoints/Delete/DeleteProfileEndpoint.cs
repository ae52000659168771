/*
 * Binds the generic delete-by-id endpoint to profiles with only a command type,
 * DeleteProfileCommandDto, so no result DTO type is declared here.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.DeleteById;
using NormeLin.HttpServices.Profiles.Endpoints.Delete;

namespace NormeLin.Application.Profiles.Endpoints.Delete;

public class DeleteProfileEndpoint(
    IBackend backend, 
    ILogger<DeleteProfileEndpoint> logger, 
    IHttpContextAccessor httpContextAccessor)

    : DeleteByIdEndpoint<DeleteProfileCommandDto>(backend, logger, httpContextAccessor)
{

    /// <summary>
    /// Singular name, unlike the collection endpoints, which use "Profiles".
    /// </summary>
    protected override string EntityName => "Profile";
}
