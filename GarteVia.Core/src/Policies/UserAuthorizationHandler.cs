/*
 * Authorization handler for UserRequirement that applies the same test as the authenticated-user
 * handler: a present, authenticated identity succeeds, and any other principal fails with a reason
 * naming the User policy.
 */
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

        protected override Task HandleRequirementAsync(AuthorizationHandlerContext context, UserRequirement requirement)
        {
            _logger.LogTrace($"Вошла инициация права {UserPolicies.User.Name}.");

            // Failing returns early, so Succeed is never called for an anonymous or identity-less
            // principal.
            if (context.User.Identity is null || !context.User.Identity.IsAuthenticated)
            {
                context.Fail(new AuthorizationFailureReason(this, $"Пользователю отказано в работе права {UserPolicies.User.Name}."));
                return Task.CompletedTask;
            }

            context.Succeed(requirement);
            return Task.CompletedTask;
        }
    }
}
