/*
 * Checks an update-profile command: Id gets only the shared ID rules, while Data must pass the
 * not-empty rule and then the DataProfileDto validator supplied to the constructor.
 */
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.Profiles.Dto;

using FluentValidation;

namespace NormeLin.HttpServices.Profiles.Endpoints.Update;

public class UpdateProfileCommandDtoValidator : AbstractValidator<UpdateProfileCommandDto>
{
    public UpdateProfileCommandDtoValidator(IValidator<DataProfileDto> dataDtoValidator)
    {
        RuleFor(x => x.Id)
            .SetIdRules();

        // FluentValidation does not run a child validator on a null Data.
        RuleFor(x => x.Data)
            .SetNotEmptyRule()
            .SetValidator(dataDtoValidator);
    }
}
