/*
 * Handles the logout query by revoking the login of the current user, identified by the user name
 * from the injected user context rather than from the query. A cancelled token ends the call
 * before any revoke. A missing user name yields an invalid-context failure. Otherwise the revoke
 * result is passed on, either as a failure or as a success carrying an empty response.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Context;
using GarteVia.Core.Messaging;
using Jalvavel.Authentication.HttpServices.Token.Endpoints.Logout;
using Jalvavel.Authentication.Services.Authentication;

namespace Jalvavel.Authentication.Application.Token.Endpoints.Logout;

public class LogoutHandler : IQueryHandler<LogoutQueryDto, LogoutResponseDto>
{
    private readonly ILogger<LogoutHandler> _logger;
    private readonly IMapper _mapper;
    private readonly ILoginService _loginService;
    private readonly IUserContext _userContext;

    public LogoutHandler(ILogger<LogoutHandler> logger, IMapper mapper, ILoginService loginService, IUserContext userContext)
    {
        // Each dependency is required, and a null one throws at construction, so Handle can use
        // the fields without checks.
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        _loginService = loginService ?? throw new ArgumentNullException(nameof(loginService));
        _userContext = userContext ?? throw new ArgumentNullException(nameof(userContext));
    }

    public async Task<Result<LogoutResponseDto>> Handle(LogoutQueryDto request, CancellationToken cancellationToken)
    {
        _logger.LogDebug("LogoutHandler.Handle called for user: {UserName}", _userContext.UserName);

        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning("LogoutHandler.Handle cancelled for user: {UserName}", _userContext.UserName);
            // Awaiting a cancelled task throws OperationCanceledException, so cancellation leaves
            // as an exception rather than as a failed Result.
            return await Task.FromCanceled<Result<LogoutResponseDto>>(cancellationToken);
        }

        // Call the existing Revoke method to perform the actual logout.
        // Note: In a production scenario, this endpoint would be triggered by the identity server's
        // end_session_endpoint and the actual logout would be handled there.
        if (!String.IsNullOrEmpty(_userContext.UserName))
        {
            // Revoke runs only for a non-empty user name, which is why the null-forgiving operator
            // holds here.
            var result = await _loginService.Revoke(_userContext.UserName!, cancellationToken);

            if (result.IsFailure)
            {
                _logger.LogError($"Error performing logout: {result.Error.Message}");
                return await Task.FromResult(Result.Failure<LogoutResponseDto>(
                    result.Error));
            }

            _logger.LogDebug("Logout successful, returning empty response");
            return await Task.FromResult(Result.Success(new LogoutResponseDto()));
        }
        else
        {
            // A null or empty user name never reaches Revoke and is reported as an invalid HTTP
            // context.
            _logger.LogError("Logout context is invalid");
            return await Task.FromResult(Result.Failure<LogoutResponseDto>(
                LoginService.InvalidHttpContext()));
        }
    }
}
