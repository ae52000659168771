/*
 * Issues a bearer token for a query. It maps the query to a User, then requires an HTTP context
 * and a non-empty X-FORWARDED-FOR request header before calling the login service with the user
 * name, password, cancellation token and session id. A successful login value is mapped into the
 * response DTO, and a login failure returns the service's own error. A missing header or a null
 * login value returns the empty-API-key error, and a missing HTTP context returns the
 * invalid-context error.
 */
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Jalvavel.Authentication.HttpServices.Token.Endpoints.Get;
using Jalvavel.Authentication.Services.Authentication;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Authentication;
using GarteVia.Core.Users;

namespace Jalvavel.Authentication.Application.Token.Endpoints.Get;

public class GetTokenHandler : IQueryHandler<GetTokenQueryDto, GetTokenResponseDto>
{
    private readonly ILogger<GetTokenHandler> logger;
    private readonly IMapper mapper;
    private readonly ILoginService loginService;
    private readonly IHttpContextAccessor httpContext;

    /// <summary>
    /// Each dependency is checked for null here, so a null service fails at construction rather
    /// than inside Handle.
    /// </summary>
    public GetTokenHandler(ILogger<GetTokenHandler> logger, IMapper mapper, ILoginService loginService,
        IHttpContextAccessor httpContext)
    {
        this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        this.mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        this.loginService = loginService ?? throw new ArgumentNullException(nameof(loginService)); ;
        this.httpContext = httpContext ?? throw new ArgumentNullException(nameof(httpContext));
    }

    public async Task<Result<GetTokenResponseDto>> Handle(GetTokenQueryDto query,
        CancellationToken cancellationToken)
    {
        logger.LogDebug("Get-Bearer Request received.");

        // Cancellation is checked only once, before any work; after this the token is only passed
        // on to Login.
        if (cancellationToken.IsCancellationRequested)
        {
            logger.LogWarning("Get-Bearer Cancellation requested");
            return await Task.FromCanceled<Result<GetTokenResponseDto>>(cancellationToken);
        }

        // Only the mapped Name is used, for the login call and the log messages.
        var user = mapper.Map<User>(query);

        if (httpContext.HttpContext != null)
        {
            // When the header is absent the out value is empty, so the check below treats a
            // missing header and an empty one the same way.
            httpContext.HttpContext.Request.Headers.TryGetValue("X-FORWARDED-FOR", out var forwardedIp);

            if (!string.IsNullOrEmpty(forwardedIp))
            {
                var loginResult = await loginService.Login(user.Name, query.UserPassword, cancellationToken, query.SessionId);

                if (loginResult.IsFailure)
                {
                    logger.LogError($"Login for account '{user.Name}' failed for reason: {loginResult.Error.Message}");
                    return await Task.FromResult(
                         Result.Failure<GetTokenResponseDto>(loginResult
                                .Error));
                }

                // A successful result with a null Value falls through to the empty-API-key failure
                // below.
                if (loginResult.Value != null)
                {
                    var tokenResponse = mapper.Map<GetTokenResponseDto>(loginResult.Value);
                    logger.LogDebug("Bearer has been created for user " + user.Name);
                    return await Task.FromResult(Result.Success(tokenResponse));
                }
            }

            // This point is reached when the header is missing and also when login succeeded
            // without a value.
            logger.LogError("Login for account '" + user.Name +"' failed.");
            return await Task.FromResult(
                   Result.Failure<GetTokenResponseDto>(ApplicationService
                       .EmptyApiKey()));
        }

        logger.LogError("Bearer request for user '" + user.Name + "' was denied, invalid http context");

        return await Task.FromResult(
              Result.Failure<GetTokenResponseDto>(LoginService
                  .InvalidHttpContext()));
    }
}
