/*
 * Authorization handler for SpDeveloperRequirement that compares the user's company and department
 * claims with the values held by the requirement. It first rejects a requirement missing either
 * value. It then checks the company claim by equality or prefix, and the department claim by exact
 * match. Each check calls Succeed or Fail on the shared context, and the framework lets any Fail
 * override Succeed, so the requirement passes only when both checks succeed.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Logging;
using System.Threading.Tasks;
using System.Security.Claims;
using GarteVia.Core.Authentication;

namespace GarteVia.Core.Policies
{
    public sealed class SpDeveloperAuthorizationHandler : AuthorizationHandler<SpDeveloperRequirement>
    {
        private readonly ILogger<SpDeveloperAuthorizationHandler> _logger;

        public SpDeveloperAuthorizationHandler(ILogger<SpDeveloperAuthorizationHandler> logger)
        {
            _logger = logger;
        }

        protected override Task HandleRequirementAsync(AuthorizationHandlerContext context, SpDeveloperRequirement requirement)
        {
            _logger.LogTrace($"Вошла инициация права {UserPolicies.SpDeveloper.Name}.");

            // An empty required Company would otherwise match every company claim through the
            // StartsWith prefix test below, so an unset Company or Department fails here.
            if (requirement is null || string.IsNullOrEmpty(requirement.Company) || string.IsNullOrEmpty(requirement.Department))
            {
                _logger.LogTrace("Чтение свойств документа завершилось неудачей: отсутствуют сведения о документе.");
                context.Fail(new AuthorizationFailureReason(this, $"Пользователю отказано в работе права {UserPolicies.SpDeveloper.Name}."));
                return Task.CompletedTask;
            }

            // FindFirst returns only the first claim of type SpCompany; any further claims of that
            // type are ignored.
            var company = context.User.FindFirst(c => c.Type == CustomClaims.SpCompany);
            if (company is null || string.IsNullOrEmpty(company.Value))
            {
                _logger.LogTrace("Чтение свойств атрибутов учетной записи завершилось неудачей: отсутствуют сведения о компании.");
                context.Fail(new AuthorizationFailureReason(this, $"Пользователю отказано в работе права {UserPolicies.SpUser.Name}."));
                return Task.CompletedTask;
            }
            // The claim passes when it equals the required company or begins with it. For example,
            // a required "AB" accepts the claims "AB" and "AB-7" but rejects "A".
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

            // This check is reached even after the company check has called Fail; it may still
            // call Succeed, but the earlier Fail keeps the context failed.
            var department = context.User.FindFirst(c => c.Type == CustomClaims.SpDepartment);
            if (department is null || string.IsNullOrEmpty(department.Value))
            {
                _logger.LogTrace("Чтение свойств атрибутов учетной записи завершилось неудачей: отсутствуют сведения о подразделении.");
                context.Fail(new AuthorizationFailureReason(this, $"Пользователю отказано в работе права {UserPolicies.SpDeveloper.Name}."));
                return Task.CompletedTask;
            }
            // The department must match exactly, with no prefix rule as for the company.
            if (department.Value != requirement.Department)
            {
                _logger.LogTrace("Пользователь не имеет прав на работу с группами данных: отсутствуют права доступа.");
                context.Fail(new AuthorizationFailureReason(this, $"Пользователю отказано в работе права {UserPolicies.SpDeveloper.Name}."));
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
