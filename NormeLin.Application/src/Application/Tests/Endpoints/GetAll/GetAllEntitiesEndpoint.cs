/*
 * Declares the query endpoint that returns all items of the "Tests" entity, taking a
 * GetAllEntitiesQueryDto and returning EntityDto items; its behaviour comes from
 * GetAllItemsEndpoint.
 */
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Extensibility.Security;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.Application.Tests.Dto;

namespace NormeLin.Application.Tests.Endpoints.GetAll;

using Microsoft.AspNetCore.Http;

internal class GetAllEntitiesEndpoint : GetAllItemsEndpoint<GetAllEntitiesQueryDto, EntityDto>
{
    /// <summary>
    /// Sealed, so no subclass can turn the test-only flag back off.
    /// </summary>
    public sealed override bool IsTestOnly => true;

    protected override string EntityName => "Tests";

    public GetAllEntitiesEndpoint(IBackend backend, ILogger<GetAllEntitiesEndpoint> logger,
        IHttpContextAccessor httpContextAccessor)
        : base(backend, logger, httpContextAccessor)
    {
    }
}
