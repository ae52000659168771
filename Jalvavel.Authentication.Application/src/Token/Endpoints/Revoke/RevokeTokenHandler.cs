/*
 * Handles a token revocation query by checking for cancellation and for an HTTP user identity,
 * then asking the login service to revoke by the query's user name. The service's outcome becomes
 * a Result: its error is passed on when it fails, and an empty response is returned when it
 * succeeds. A missing context, user or identity gives the InvalidHttpContext error without calling
 * Revoke.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using GarteVia.Core.Messaging;
using Microsoft.Extensions.Logging;
using AutoMapper;
using Jalvavel.Authentication.HttpServices.Token.Endpoints.Revoke;
using Jalvavel.Authentication.Services.Authentication;
using Microsoft.AspNetCore.Http;

namespace Jalvavel.Authentication.Application.Token.Endpoints.Revoke;

public class RevokeTokenHandler : IQueryHandler<RevokeTokenQueryDto, RevokeTokenResponseDto>
{
    private readonly ILogger<RevokeTokenHandler> logger;
    private readonly IMapper mapper;
    private readonly ILoginService loginService;
    private readonly IHttpContextAccessor httpContext;

    public RevokeTokenHandler(
        ILogger<RevokeTokenHandler> logger,
        IMapper mapper,
        ILoginService loginService,
        IHttpContextAccessor httpContext)
    {
        this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        this.mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        this.loginService = loginService ?? throw new ArgumentNullException(nameof(loginService));
        this.httpContext = httpContext ?? throw new ArgumentNullException(nameof(httpContext));
    }

    public async Task<Result<RevokeTokenResponseDto>> Handle(RevokeTokenQueryDto query, CancellationToken cancellationToken)
    {
        logger.LogDebug("Handle called");
        if (cancellationToken.IsCancellationRequested)
        {
            logger.LogWarning("Operation cancelled");
            // Awaiting a canceled task throws TaskCanceledException, so a cancelled call ends with
            // an exception rather than a failed Result.
            return await Task.FromCanceled<RevokeTokenResponseDto>(cancellationToken);
        }

        // All three links must be non-null before Revoke is called, and any null one leads to the
        // else branch.
        if (httpContext.HttpContext != null && httpContext.HttpContext.User != null && httpContext.HttpContext.User.Identity != null)
        {
            var checkRoleResult = await loginService.Revoke(query.UserName, cancellationToken);
            if (checkRoleResult.IsFailure)
            {
                logger.LogError("Revoke error: " + checkRoleResult.Error.Message);
                // The service's error object is returned unchanged, so callers see the same error.
                return await Task.FromResult(Result.Failure<RevokeTokenResponseDto>(checkRoleResult.Error));
            }
            logger.LogDebug("Operation completed");
            // The response is always empty, and nothing from the Revoke result is copied into it.
            return await Task.FromResult(Result.Success(new RevokeTokenResponseDto()));
        }
        else
        {
            logger.LogError("Query is not valid due to the absence of valid session");
            return await Task.FromResult(Result.Failure<RevokeTokenResponseDto>(LoginService.InvalidHttpContext()));
        }
    }
}
