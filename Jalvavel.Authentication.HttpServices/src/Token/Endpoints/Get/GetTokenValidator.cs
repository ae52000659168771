/*
 * FluentValidation rules for GetTokenQueryDto that check only SessionId: a null or empty value
 * passes, while any other value must parse as a non-empty GUID, and each failure is reported under
 * the SessionId property name.
 */
using FluentValidation;

namespace Jalvavel.Authentication.HttpServices.Token.Endpoints.Get;

public class GetTokenValidator : AbstractValidator<GetTokenQueryDto>
{
    public GetTokenValidator()
    {
        RuleFor(x => x.SessionId)
             .Custom((sessionId, context) =>
             {
                 if (string.IsNullOrEmpty(sessionId))
                 {
                     // Validation passes as SessionId is empty.
                     return;
                 }

                 // Guid.TryParse accepts the standard GUID formats, so an input such as "abc"
                 // fails at this step.
                 if (!Guid.TryParse(sessionId, out var guid))
                 {
                     context.AddFailure(nameof(GetTokenQueryDto.SessionId), $"The provided '{nameof(GetTokenQueryDto.SessionId)}' is not a valid GUID.");
                     // Returning here keeps an unparsable value from also getting the empty-GUID
                     // failure, so at most one failure is reported.
                     return;
                 }

                 // An all-zero GUID parses successfully, so it needs its own check here.
                 if (guid == Guid.Empty)
                 {
                     context.AddFailure(nameof(GetTokenQueryDto.SessionId), $"The provided '{nameof(GetTokenQueryDto.SessionId)}' cannot be an empty GUID.");
                 }
             });
    }
}
