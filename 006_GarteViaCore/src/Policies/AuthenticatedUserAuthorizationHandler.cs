using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Logging;
using System.Security.Claims;
using GarteVia.Core.Authentication;

namespace GarteVia.Core.Policies
{
    public sealed class AuthenticatedUserAuthorizationHandler : AuthorizationHandler<AuthenticatedUserRequirement>
    {
        private readonly ILogger<AuthenticatedUserAuthorizationHandler> _logger;

        public AuthenticatedUserAuthorizationHandler(ILogger<AuthenticatedUserAuthorizationHandler> logger)
        {
            _logger = logger;
        }
    }
}
