/*
 * Logs each minimal-API endpoint call around the endpoint delegate. InvokeAsync logs the request
 * before calling next, then logs whatever result next returned, or logs the exception and rethrows
 * it. At debug level it writes the method, URL and status code. When _backend.Args.VerboseLogs is
 * set, it adds trace-level detail: route pattern and metadata, identity and claims, selected
 * headers, route and query values, the request body and the serialized response value.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Extensions.Primitives;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;
using GarteVia.Core.Converters;
using System.Security.Claims;
using System.Text;
using System.Text.Json;

namespace GarteVia.Core.Endpoints
{
    /// <summary>
    /// Keeps no per-request state in fields; everything it logs is read from the invocation context
    /// passed to each call.
    /// </summary>
    public class EndpointLogFilter : IEndpointFilter
    {
        private  readonly ILogger<EndpointLogFilter> _logger;
        /// <summary>
        /// Used only for its Args.VerboseLogs switch, which is read on every request and so can
        /// change between calls.
        /// </summary>
        private readonly IBackend _backend;

        /// <summary>
        /// A missing dependency throws ArgumentNullException here, when the filter is built,
        /// instead of at the first request.
        /// </summary>
        public EndpointLogFilter( ILogger<EndpointLogFilter> logger, IBackend backend)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            _backend = backend ?? throw new ArgumentNullException(nameof(backend));
        }

        public async  ValueTask<object?> InvokeAsync(EndpointFilterInvocationContext context, EndpointFilterDelegate next)
         {
            LogRequest(context);
            
            try
            {
                // The result is passed back unchanged; logging only inspects it.
                object? r = await next(context);
                LogResponse(context, r);
                return r;
            }
            catch (Exception ex)
            {
                LogException(context, ex);
                // A bare throw keeps the original stack trace, so the exception still reaches the
                // rest of the pipeline after being logged.
                throw;
            }

        }

        /// <summary>
        /// Nothing is logged unless HttpContext is a DefaultHttpContext; any other HttpContext
        /// implementation returns early with no debug line either.
        /// </summary>
        private void LogRequest(EndpointFilterInvocationContext context)
        {
            if( context.HttpContext == null)
            {
                return;
            }

            if (context.HttpContext is not DefaultHttpContext defaultHttpContext)
            {
                return;
            }

            if ((defaultHttpContext.Request) is not null)
            {
                HttpRequest? request = defaultHttpContext.Request;
                // Host.Value and Path.Value can be null, which interpolates as empty text rather
                // than throwing.
                _logger.LogDebug($"API {request.Method} Request: {request.Scheme}://{request.Host.Value}{request.Path.Value}");

            }

            // Everything below runs only when verbose logging is on, and all of it is written at
            // trace level.
            if (_backend.Args.VerboseLogs )
            {
                Endpoint? endpoint = defaultHttpContext.GetEndpoint();
                // Only a RouteEndpoint has a route pattern; other endpoint types skip the pattern,
                // tags, name and policy lines.
                if (endpoint is RouteEndpoint routeEndpoint)
                {
                    _logger.LogTrace($"Endpoint: {routeEndpoint.RoutePattern.RawText}");
                    var tags = endpoint.Metadata.GetMetadata<Microsoft.AspNetCore.Http.TagsAttribute>()?.Tags;
                    if (tags != null && tags.Count > 0)
                    {
                        string tagText = "";
                        // Joins tags with ", " and adds no separator after the last one, so tags
                        // Orders and Admin produce "Orders, Admin]" after the closing bracket is
                        // appended.
                        for( int tag = 0; tag < tags.Count; tag++)
                        {
                            tagText += tags[tag];
                            if( tag < tags.Count - 1)
                            {
                                tagText += ", ";
                            }
                        }
                        tagText += "]";
                        _logger.LogTrace($"Tags: {tagText}");
                    }
                    _logger.LogTrace($"EndpointName: {endpoint.Metadata.GetMetadata<EndpointNameMetadata>()?.EndpointName}");
                    // GetMetadata returns a single AuthorizeAttribute, so only that one's policy
                    // is shown; with no attribute or no policy the value is empty.
                    _logger.LogTrace($"AuthorizeAttribute: {endpoint.Metadata.GetMetadata<AuthorizeAttribute>()?.Policy}");

                }


                if (defaultHttpContext.User != null && defaultHttpContext.User.Identity != null)
                {
                    _logger.LogTrace($"User.Identity.IsAuthenticated: {defaultHttpContext.User.Identity.IsAuthenticated}");
                    // Identities of this type are handled only through their SecurityToken. Claims
                    // are read from the JsonWebToken itself, and if the token is missing or of
                    // another type, no claims are logged at all.
                    if (defaultHttpContext.User.Identity is CaseSensitiveClaimsIdentity)
                    {
                        CaseSensitiveClaimsIdentity? token = defaultHttpContext.User.Identity as CaseSensitiveClaimsIdentity;
                        if (token != null)
                        {
                            if (token.SecurityToken != null)
                            {
                                JsonWebToken? jwt = token.SecurityToken as JsonWebToken;
                                if (jwt != null)
                                {
                                    _logger.LogTrace($"Token Subject: {jwt.Subject}, Issuer: {jwt.Issuer}");
                                    _logger.LogTrace($"Token ValidFrom: {jwt.ValidFrom}, ValidTo: {jwt.ValidTo}");
                                    foreach (Claim c in jwt.Claims)
                                    {
                                        _logger.LogTrace($"Token Claim: {c.Type}: {c.Value}");
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // The fallback covers any other ClaimsIdentity and lists the claims held
                        // on the identity.
                        ClaimsIdentity? ci = defaultHttpContext.User.Identity as ClaimsIdentity;
                        if (ci != null)
                        {
                            _logger.LogTrace($"User ClaimsIdentity NameClaimType: {ci.NameClaimType}, RoleClaimType: {ci.RoleClaimType}");
                            foreach (Claim c in ci.Claims)
                            {
                                _logger.LogTrace($"User Claim: {c.Type}: {c.Value}");
                            }
                        }
                    }
                }


               
                if (defaultHttpContext.Request != null)
                {
                    // Only the six headers named below are written; every other header, including
                    // Authorization and Cookie, is left out. A header with several values prints
                    // them joined by commas.
                    if (defaultHttpContext.Request.Headers?.Count > 0)
                    {
                        if (defaultHttpContext.Request.Headers.ContainsKey("User-Agent"))
                        {
                            _logger.LogTrace($"Request Header: User-Agent: {defaultHttpContext.Request.Headers["User-Agent"]}");
                        }

                        if (defaultHttpContext.Request.Headers.ContainsKey("Referer"))
                        {
                            _logger.LogTrace($"Request Header: Referer: {defaultHttpContext.Request.Headers["Referer"]}");
                        }

                        if (defaultHttpContext.Request.Headers.ContainsKey("Connection"))
                        {
                            _logger.LogTrace($"Request Header: Connection: {defaultHttpContext.Request.Headers["Connection"]}");
                        }

                        if (defaultHttpContext.Request.Headers.ContainsKey("Accept-Language"))
                        {
                            _logger.LogTrace($"Request Header: Accept-Language: {defaultHttpContext.Request.Headers["Accept-Language"]}");
                        }

                        if (defaultHttpContext.Request.Headers.ContainsKey("Accept"))
                        {
                            _logger.LogTrace($"Request Header: Accept: {defaultHttpContext.Request.Headers["Accept"]}");
                        }
                        if (defaultHttpContext.Request.Headers.ContainsKey("Accept-Encoding"))
                        {
                            _logger.LogTrace($"Request Header: Accept-Encoding: {defaultHttpContext.Request.Headers["Accept-Encoding"]}");
                        }
                    }

                }

                if (defaultHttpContext.Request is not null)
                {
                    if (defaultHttpContext.Request.RouteValues?.Count > 0)
                    {
                        foreach (string key in defaultHttpContext.Request.RouteValues.Keys)
                        {
                            // Route values are printed through the object's string conversion, so
                            // a null value shows as empty text.
                            _logger.LogTrace($"Request RouteValue: {key}: {defaultHttpContext.Request.RouteValues[key]}");
                        }
                    }

                    if (defaultHttpContext.Request.Query?.Count > 0)
                    {
                        foreach (string key in defaultHttpContext.Request.Query.Keys)
                        {
                            // A query key repeated in the URL, such as ?id=1&id=2, prints once as
                            // "id: 1,2".
                            _logger.LogTrace($"Request Query: {key}: {defaultHttpContext.Request.Query[key]}");
                        }
                    }


                    if (defaultHttpContext.Request.Body != null)
                    {
                        // The body is rewound before reading because binding may already have
                        // consumed it. It is rewound again afterwards so that later readers also
                        // start from the first byte.
                        defaultHttpContext.Request.Body.Position = 0;
                        using (HttpRequestStreamReader reader = new HttpRequestStreamReader(defaultHttpContext.Request.Body, Encoding.UTF8))
                        {

                            // The whole body is read as UTF-8 text before the endpoint continues.
                            string body = reader.ReadToEndAsync().Result;
                            if (!String.IsNullOrEmpty(body))
                            {
                                _logger.LogTrace("Request Body:" + Environment.NewLine + body);
                            }
                            else
                            {
                                _logger.LogTrace("Request Body is empty or null.");
                            }

                        }
                        defaultHttpContext.Request.Body.Position = 0;
                    }

                }
            }
                
                
        }

        /// <summary>
        /// Results&lt;...&gt; union returns wrap their actual result, so the loop unwraps
        /// INestedHttpResult layers down to the innermost result. A null result at any layer logs
        /// nothing.
        /// </summary>
        private void LogResponse(EndpointFilterInvocationContext context, object? result)
        {
            while (result != null && result is INestedHttpResult nestedResult)
            {
                result = nestedResult.Result;
            }

            if (result == null)
            {
                return;
            }

            // Some results expose a nullable StatusCode, which logs as an empty value.
            if (result is IStatusCodeHttpResult statusResult)
            {
                _logger.LogDebug($"API Response: HTTP Status Code: {statusResult.StatusCode}");
            }

            // An endpoint that returns a plain object rather than an IResult does not match
            // IValueHttpResult, so neither its status nor its body is logged. New serializer
            // options, including the project's enum converter, are built on each call.
            if (_backend.Args.VerboseLogs && result is IValueHttpResult valueResult && valueResult.Value != null)
            {
                
                string json = JsonSerializer.Serialize(valueResult.Value, new JsonSerializerOptions { 
                    WriteIndented = true, 
                    Converters = { new DefaultFallbackJsonStringEnumConverter() }
                });
                _logger.LogTrace("Response Body:" + Environment.NewLine + json);
            }

            // EmptyHttpResult carries no status code of its own, so the status is taken from the
            // response as it stands at this point.
            if (result is Microsoft.AspNetCore.Http.HttpResults.EmptyHttpResult && context.HttpContext?.Response != null)
            {
                _logger.LogDebug($"API Response: HTTP Status Code: {context.HttpContext?.Response.StatusCode}");
            }
        }

        /// <summary>
        /// Status 500 is written as a fixed value and is not read from the response. Only the
        /// exception's type name is logged, not its message or stack trace.
        /// </summary>
        private void LogException(EndpointFilterInvocationContext context, Exception ex)
        {
            if (ex != null)
            {
                _logger.LogDebug($"API Response: HTTP Status Code: {500}{Environment.NewLine}");
                _logger.LogDebug($"API Response Exception Type: {ex.GetType().Name}{Environment.NewLine}");
            }
        }
    }
}
