/*
 * Authorization handler that lets an AuthenticatedUserRequirement pass only when the request's
 * principal carries an identity marked as authenticated; any other principal fails the context
 * with a reason that names the AuthenticatedUser policy.
 */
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

        protected override Task HandleRequirementAsync(AuthorizationHandlerContext context, AuthenticatedUserRequirement requirement)
        {
            _logger.LogTrace($"Вошла инициация права {UserPolicies.AuthenticatedUser.Name}.");

            // A null Identity is treated the same as an unauthenticated one, so anonymous
            // principals fail here and return before Succeed is reached.
            if (context.User.Identity is null || !context.User.Identity.IsAuthenticated)
            {
                context.Fail(new AuthorizationFailureReason(this, $"Пользователю отказано в работе права {UserPolicies.AuthenticatedUser.Name}."));
                return Task.CompletedTask;
            }

            context.Succeed(requirement);
            return Task.CompletedTask;
        }
    }
}
