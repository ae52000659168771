/*
 * Base class for minimal-API endpoints. Subclasses override its virtual properties (name, verb,
 * route, group, access flags, version range, handler), and MapEndpoints reads them to register one
 * route group with an authorization policy, the verb mapping, OpenAPI metadata, the antiforgery
 * setting and API version mapping. The injected backend, logger and HTTP context accessor are
 * shared by mapping and by the protected helpers. These helpers turn failed or missing results
 * into ProblemDetails responses that carry the request trace identifier and an error list.
 */
using MediatR;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Logging;
using Microsoft.OpenApi.Models;
using GarteVia.Core.Messaging;
using GarteVia.Core.Policies;
using ObvaTec.Enums;
using ObvaTec.Errors;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace GarteVia.Core.Endpoints;

public abstract partial class EndpointBase : IEndpoint
{
    /// <summary>
    /// Its single member serves as the error code of the error InvalidHandler builds.
    /// </summary>
    public enum EndpointErrors
    {
        InvalidHandler
    }

    /// <summary>
    /// Read only when building problem details, to attach the current request's trace identifier.
    /// </summary>
    private readonly IHttpContextAccessor _httpContextAccessor;

    protected readonly IBackend backend;
    protected readonly ILogger logger;

    protected EndpointExamples examples;

    /// <summary>
    /// Each dependency is null-checked and throws ArgumentNullException; examples are built around
    /// this instance, so Examples is ready before any mapping.
    /// </summary>
    public EndpointBase(IBackend backend, ILogger logger, IHttpContextAccessor httpContextAccessor)
    {
        this.backend = backend ?? throw new ArgumentNullException(nameof(backend));
        this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _httpContextAccessor = httpContextAccessor ?? throw new ArgumentNullException(nameof(httpContextAccessor));

        examples = new EndpointExamples<IEndpoint>(this);
    }

    public virtual string Name => "";
    public virtual string Description => "";
    public virtual HttpMethodType Method => HttpMethodType.Get;
    /// <summary>
    /// A subclass that does not override Handler still maps, but every call answers 400 with the
    /// InvalidHandler error.
    /// </summary>
    public virtual Delegate Handler =>
        new Func<ISender, CancellationToken, Task<BadRequest<ProblemDetails>>>(InvalidResult);

    public virtual string GroupName => "";
    /// <summary>
    /// Defaults chain: Route falls back to OperationId, which falls back to Name, so overriding
    /// only Name as "GetUser" gives route, operation id and summary "GetUser".
    /// </summary>
    public virtual string OperationId => Name;
    public virtual string Route => OperationId;
    public string FullRoute => $"{API_ROUTE}/{GroupName}/{Route}";

    public virtual bool IsSpUserOnly => false;
    public virtual bool IsTestOnly => false;
    public virtual bool IsServiceAllowed => false;
    public virtual bool IsActivated => true;
    public virtual bool IsAnonymous => false;
    public virtual bool SupportApiKey => false;
    public virtual bool WithAntiForgery => true;

    public virtual Dictionary<int, Type> AdditionalStatusCodes => new Dictionary<int, Type>() { };
    public virtual BackendVersionRange Versions => BackendVersionRange.AllVersions();
    public List<OpenApiExample> Examples => examples;

    public static Error InvalidHandler() => new Error(EndpointErrors.InvalidHandler, "目标endpoint的Handler无效");

    public void MapEndpoints(IEndpointRouteBuilder app) => MapEndpoints(app, Handler);

    /// <summary>
    /// Lets a subclass map a delegate other than Handler while keeping the same policy, metadata
    /// and version setup.
    /// </summary>
    protected void MapEndpoints(IEndpointRouteBuilder app, Delegate handler)
    {
        logger.LogDebug($"Mapping endpoint '{Name}'");

        // Every call creates a fresh group with GroupName as both prefix and tag, so the policies
        // and metadata below apply to this group only.
        var group = app.MapGroup(GroupName).WithTags(GroupName);
        // Branches are checked in priority order: IsAnonymous overrides all other flags, then
        // SupportApiKey, then IsServiceAllowed. IsTestOnly and IsSpUserOnly are read only in the
        // last two branches.
        if (this.IsAnonymous )
        {
            group.AllowAnonymous();
        }
        else if (SupportApiKey)
        {
            // enable api key
            group.RequireAuthorization(UserPolicies.AuthenticatedUser.Name);
        }
        else if (IsServiceAllowed)
        {
            // IsTestOnly adds a developer policy on top of the user policy added next; ASP.NET
            // Core requires every policy on the group to pass.
            if (IsTestOnly)
                group.RequireAuthorization(UserRolePolicies.SpDeveloperOrServiceRole.Name);

            if (IsSpUserOnly)
                group.RequireAuthorization(UserRolePolicies.SpUserOrServiceRole.Name);
            else
                group.RequireAuthorization(UserRolePolicies.UserOrServiceRole.Name);
        }
        else
        {
            if (IsTestOnly)
                group.RequireAuthorization(UserRolePolicies.SpDeveloperRole.Name);

            if (IsSpUserOnly)
                group.RequireAuthorization(UserRolePolicies.SpUserRole.Name);
            else
                group.RequireAuthorization(UserRolePolicies.UserRole.Name);
        }

        // Only these four verbs are supported; any other value throws at mapping time, not per
        // request.
        switch (Method)
        {
            case HttpMethodType.Get:
                group.MapGet(Route, handler); break;
            case HttpMethodType.Post:
                group.MapPost(Route, handler); break;
            case HttpMethodType.Put:
                group.MapPut(Route, handler); break;
            case HttpMethodType.Delete:
                group.MapDelete(Route, handler); break;
            default:
                throw new NotSupportedException($"Unexpected HTTP method [{Method}] for Endpoint Handlers.");
        }
            // OperationId doubles as the OpenAPI summary.
            group.WithName(Name).WithSummary(OperationId).WithDescription(Description);

        // Antiforgery stays at the framework default unless the endpoint opts out.
        if (!WithAntiForgery)
            group.DisableAntiforgery();

        MapToApiVersions(app, group);
    }

    protected void MapToApiVersions(IEndpointRouteBuilder app, RouteGroupBuilder group)
    {
        // Skipped when the backend lists no versions or Versions is null. For example, with
        // backend versions 1.0 and 2.0 and a range for which IsIncluded reports only 2.0, the
        // group maps to 2.0 alone.
        if ((this.backend?.Versions?.Count ?? 0) > 0 && this.Versions != null)
        {
            foreach (var version in backend.Versions)
            {
                if (version.IsIncluded(Versions))
                {
                    group.MapToApiVersion(version.Major, version.Minor);
                }
            }
        }
    }

    /// <summary>
    /// Type comes from the error code and Detail from its message. traceId is null outside a
    /// request, and errors is null when none are given.
    /// </summary>
    private ProblemDetails Error(string title, int status, Error error, Error[]? errors = null)
    {
        var problemDetails = new ProblemDetails
        {
            Title = title,
            Type = error.Code, // General Error Type
            Detail = error.Message,
            Status = status,
        };
        problemDetails.Extensions.Add("traceId", _httpContextAccessor.HttpContext?.TraceIdentifier ?? null);
        problemDetails.Extensions.Add("errors", errors);
        return problemDetails;
    }

    /// <summary>
    /// Parameters are unused; the signature matches the Func that Handler wraps, so this method can
    /// serve as the default delegate.
    /// </summary>
    private async Task<BadRequest<ProblemDetails>> InvalidResult(ISender sender, CancellationToken cancellationToken) 
    { 
        return TypedResults.BadRequest(this.Error(
            title: ENDPOINT_FORMAT.INVALID.TITLE,
            status: (int)HttpStatusCode.BadRequest,
            error: InvalidHandler(),
            errors: new Error[] { InvalidHandler() }
        ));
    }
    /// <summary>
    /// No errors array is passed, so the errors extension is null.
    /// </summary>
    protected async Task<BadRequest<ProblemDetails>> ReturnsEmptyResponse(Error emptyError)
    {
        logger.LogTrace("==InvalidResult1==");
        return TypedResults.BadRequest(this.Error(
            title: ENDPOINT_FORMAT.INVALID.TITLE,
            status: (int)HttpStatusCode.BadRequest,
            error: emptyError
        ));
    }

    /// <summary>
    /// Precondition: result must have failed, otherwise InvalidOperationException.
    /// </summary>
    protected async Task<BadRequest<ProblemDetails>> ReturnsFailure(Result result)
    {
        if (result.IsSuccess)
            throw new InvalidOperationException("This result is successful but you wish to report an error.");

        logger.LogTrace("==InvalidResult2.1==");
        // Plain failures get a one-element errors array; validation results pass their full error
        // list.
        if (result is not IValidationResult validationResult)
        {
            logger.LogTrace("==InvalidResult3==");
            return TypedResults.BadRequest(this.Error(
                title: ENDPOINT_FORMAT.INVALID.TITLE,
                status: (int)HttpStatusCode.BadRequest,
                error: result.Error,
                errors: new Error[] { result.Error }
            ));
        }
        else
        {
            logger.LogTrace("==InvalidResult4==");
            return TypedResults.BadRequest(this.Error(
                title: ENDPOINT_FORMAT.INVALID.TITLE,
                status: (int)HttpStatusCode.BadRequest,
                error: result.Error,
                errors: validationResult.Errors
            ));
        }
    }

    /// <summary>
    /// Neither IsSuccess is checked nor an errors array passed.
    /// </summary>
    protected async Task<NotFound<ProblemDetails>> ReturnsNotFound(Result result)
    {
        logger.LogTrace("==NotFoundResult==");
        return TypedResults.NotFound(this.Error(
            title: ENDPOINT_FORMAT.NOT_FOUND.TITLE,
            status: (int)HttpStatusCode.NotFound,
            error: result.Error
            ));
    }
}
