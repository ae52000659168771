/*
 * Declares the endpoint that returns all Tooling items, with GetAllToolingQueryDto as input and
 * ToolingDto as output; unlike the Tests endpoints, it leaves IsTestOnly as the base class sets
 * it.
 */
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Extensibility.Security;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.Toolings.Dto;
using NormeLin.HttpServices.Toolings.Endpoints.GetAll;
using Microsoft.AspNetCore.Http;
using NormeLin.HttpServices.Toolings.Endpoints.GetById;

namespace NormeLin.Application.Toolings.Endpoints.GetAll;

public class GetAllToolingEndpoint : GetAllItemsEndpoint<GetAllToolingQueryDto, ToolingDto>
{
    protected override string EntityName => "Tooling";

    public GetAllToolingEndpoint(IBackend backend, ILogger<GetAllToolingEndpoint> logger,
        IHttpContextAccessor httpContextAccessor)
        : base(backend, logger, httpContextAccessor)
    {
    }
}
