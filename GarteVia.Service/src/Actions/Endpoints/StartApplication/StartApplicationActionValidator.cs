/*
 * Validates the start query: Application must not be the enum's default value and must be a
 * defined BackendApplication member.
 */
using FluentValidation;

namespace GarteVia.Service.Actions.Endpoints.StartApplication;

public class StartApplicationActionValidator: AbstractValidator<StartApplicationActionQueryDto>
{
    public StartApplicationActionValidator()
    {
        this.RuleFor(query => query.Application).NotNull().NotEqual(default(ObvaTec.Enums.BackendApplication)).IsInEnum();
    }
}
