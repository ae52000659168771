/*
 * Describes one HTTP endpoint for registration: route, method, handler delegate and OpenAPI data,
 * with access, activation and anti-forgery flags; MapEndpoints performs the registration on a
 * route builder.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;
using Microsoft.OpenApi.Models;
using ObvaTec.Enums;

namespace GarteVia.Core.Endpoints;

public interface IEndpoint
{
    string Name { get; }
    string Description { get; }
    HttpMethodType Method { get; }
    Delegate Handler { get; }
    string OperationId { get; }
    string GroupName { get; }
    string Route { get; }
    string FullRoute { get; }
    
    bool IsTestOnly { get; }
    bool IsActivated { get; }
    bool IsAnonymous { get; }
    bool SupportApiKey { get; }
    bool WithAntiForgery { get; }
    /// <summary>
    /// Maps each extra HTTP status code to a CLR Type.
    /// </summary>
    Dictionary<int, Type> AdditionalStatusCodes { get; }
    BackendVersionRange Versions { get; }
    List<OpenApiExample> Examples { get; }

    void MapEndpoints(IEndpointRouteBuilder app);
}
