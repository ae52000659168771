using FluentValidation;
using ObvaTec.Enums;

namespace GarteVia.Service.Actions.Endpoints.StopApplication;

public class StopApplicationActionValidator : AbstractValidator<StopApplicationActionQueryDto>
{
    public StopApplicationActionValidator()
    {
        // IsInEnum rejects numbers cast to BackendApplication that match no member, and Unknown is
        // refused separately because it is a defined member.
        RuleFor(query => query.Application)
            .NotNull()
            .IsInEnum()
            .NotEqual(BackendApplication.Unknown).WithMessage("Backend application to stop is required");
    }
}
