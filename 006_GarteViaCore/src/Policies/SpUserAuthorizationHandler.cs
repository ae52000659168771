using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Logging;
using System.Security.Claims;
using GarteVia.Core.Authentication;

namespace GarteVia.Core.Policies
{
    public sealed class SpUserAuthorizationHandler : AuthorizationHandler<SpUserRequirement>
    {
        private readonly ILogger<SpUserAuthorizationHandler> _logger;

        public SpUserAuthorizationHandler(ILogger<SpUserAuthorizationHandler> logger)
        {
            _logger = logger;
        }
    }
}
