/*
 * Authorization handler for SpUserRequirement that checks only the company claim. It fails when
 * the requirement has no company, when the user has no non-empty SpCompany claim, or when that
 * claim neither equals nor starts with the required company. Otherwise it succeeds.
 */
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

        protected override Task HandleRequirementAsync(AuthorizationHandlerContext context, SpUserRequirement requirement)
        {
            _logger.LogTrace($"Вошла инициация права {UserPolicies.SpUser.Name}.");

            // An empty required company must be rejected here because StartsWith with an empty
            // prefix would accept every user's claim.
            if (requirement is null || string.IsNullOrEmpty(requirement.Company))
            {
                _logger.LogTrace("Чтение свойств документа завершилось неудачей: отсутствуют сведения о документе.");
                context.Fail(new AuthorizationFailureReason(this, $"Пользователю отказано в работе права {UserPolicies.SpUser.Name}."));
                return Task.CompletedTask;
            }

            // FindFirst returns the first matching claim, so a user with several company claims is
            // judged by the first one only.
            var company = context.User.FindFirst(c => c.Type == CustomClaims.SpCompany);
            if (company is null || string.IsNullOrEmpty(company.Value))
            {
                _logger.LogTrace("Чтение свойств атрибутов учетной записи завершилось неудачей: отсутствуют сведения о компании.");
                context.Fail(new AuthorizationFailureReason(this, $"Пользователю отказано в работе права {UserPolicies.SpUser.Name}."));
                return Task.CompletedTask;
            }
            // Prefix example: a required "XY" accepts "XY" and "XY.01" but rejects "X" and "YX".
            // StartsWith(string) compares using the current culture.
            if (company.Value != requirement.Company && !company.Value.StartsWith(requirement.Company))
            {
                _logger.LogTrace("Пользователь не имеет прав на работу с группами данных: отсутствуют права доступа.");
                context.Fail(new AuthorizationFailureReason(this, $"Пользователю отказано в работе права {UserPolicies.SpUser.Name}."));
            }
            else
            {
                _logger.LogTrace("Пользователь имеет права на работу с группами данных.");
                context.Succeed(requirement);
            }

            return Task.CompletedTask;
        }
    }
}
