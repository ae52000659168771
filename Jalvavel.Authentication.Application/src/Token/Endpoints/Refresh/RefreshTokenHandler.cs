/*
 * Handles the refresh query that the endpoint dispatches. It first checks for cancellation. It
 * then requires an HTTP context whose user has an identity, and only then asks the login service
 * to refresh the access and refresh token pair from the query. A successful value is mapped into
 * the response DTO. An error from the login service passes through unchanged, while a missing
 * context or identity, or a null refreshed value, both yield the InvalidHttpContext error.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using Jalvavel.Authentication.HttpServices.Token.Endpoints.Refresh;
using Jalvavel.Authentication.Services.Authentication;
using GarteVia.Core.Messaging;
using Microsoft.AspNetCore.Http;
using GarteVia.Core.Extensions;

namespace Jalvavel.Authentication.Application.Token.Endpoints.Refresh;

public class RefreshTokenHandler : IQueryHandler<RefreshTokenQueryDto, RefreshTokenResponseDto>
{
    private readonly ILogger<RefreshTokenHandler> _logger;
    private readonly IMapper _mapper;
    private readonly ILoginService _loginService;
    private readonly IHttpContextAccessor _httpContextAccessor;

    public RefreshTokenHandler(ILogger<RefreshTokenHandler> logger, IMapper mapper, ILoginService loginService, IHttpContextAccessor httpContext)
    {
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        _loginService = loginService ?? throw new ArgumentNullException(nameof(loginService));
        _httpContextAccessor = httpContext ?? throw new ArgumentNullException(nameof(httpContext));
    }
    
    public async Task<Result<RefreshTokenResponseDto>> Handle(RefreshTokenQueryDto query, CancellationToken cancellationToken)
    {
        _logger.LogDebug($"Handling request {nameof(RefreshTokenQueryDto)}");
        
        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning($"Request {nameof(RefreshTokenQueryDto)} cancelled");
            // Returns a cancelled task, so awaiting it throws OperationCanceledException instead
            // of producing a failed Result.
            return await Task.FromCanceled<RefreshTokenResponseDto>(cancellationToken);
        }
        // The context, its user and the identity must all be non-null; if any is missing, control
        // falls to the failure at the end of the method.
        if(_httpContextAccessor.HttpContext != null && _httpContextAccessor.HttpContext.User != null && _httpContextAccessor.HttpContext.User.Identity != null)
        {
            var responseLogin = await _loginService.Refresh(query.AccessToken, query.RefreshToken, cancellationToken);
            if (responseLogin.IsFailure)
            {
                _logger.LogError($"Error due to Refreshing accessToken : {responseLogin.Error.Message}");
                // Passes the login service's own error through so the endpoint reports the real
                // cause.
                return await Task.FromResult(Result.Failure<RefreshTokenResponseDto>(responseLogin.Error));
            }
            // A successful result whose value is null is not mapped; it drops to the invalid-user
            // failure below.
            if(responseLogin.Value != null)
            {
                // The mapper needs a configured map from the login service's value type to
                // RefreshTokenResponseDto.
                var response = _mapper.Map<RefreshTokenResponseDto>(responseLogin.Value);
                _logger.LogDebug($"Handled request {nameof(RefreshTokenQueryDto)}");
                return await Task.FromResult(Result.Success<RefreshTokenResponseDto>(response));
            }
                
            _logger.LogError($"Error due to use token of invalid user");
            return await Task.FromResult(Result.Failure<RefreshTokenResponseDto>(LoginService.InvalidHttpContext()));
        }
        _logger.LogError($"Error due to use token of invalid user");
        return await Task.FromResult(Result.Failure<RefreshTokenResponseDto>(LoginService.InvalidHttpContext()));
    }
}
