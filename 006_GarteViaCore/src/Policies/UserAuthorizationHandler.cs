using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Logging;
using System.Security.Claims;
using GarteVia.Core.Authentication;

namespace GarteVia.Core.Policies
{
    public sealed class UserAuthorizationHandler : AuthorizationHandler<UserRequirement>
    {
        private readonly ILogger<UserAuthorizationHandler> _logger;

        public UserAuthorizationHandler(ILogger<UserAuthorizationHandler> logger)
        {
            _logger = logger;
        }
    }
}
