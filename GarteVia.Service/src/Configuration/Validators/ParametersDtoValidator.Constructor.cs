/*
 * Validates a ParametersDto: database name, server, user and license server must be non-empty, and
 * the password must also be non-empty whenever a user is given.
 */
using FluentValidation;
using GarteVia.Service.Configuration.Dto;

namespace GarteVia.Service.Configuration.Validators;

public class ParametersDtoValidator : AbstractValidator<ParametersDto>
{
    public ParametersDtoValidator()
    {
        RuleFor(x => x.DatabaseName)
            .NotEmpty();
        RuleFor(x => x.DatabaseServer)
            .NotEmpty();
        RuleFor(x => x.DatabaseUser)
            .NotEmpty();
        // The When condition skips this rule for an empty user, so a missing user yields only the
        // DatabaseUser error, not a second password error.
        RuleFor(x => x.DatabasePassword)
            .NotEmpty()
            .When(x => !string.IsNullOrEmpty(x.DatabaseUser))
            .WithMessage("If DatabaseUser is filled, password must be not empty or null.");
        RuleFor(x => x.LicenseServer)
            .NotEmpty();
    }
}
