/*
 * Fails a request whose Parameters is null via NotEmpty, and checks a present one with the
 * injected ParametersDto validator.
 */
using FluentValidation;
using GarteVia.Service.Configuration.Dto;

namespace GarteVia.Service.Configuration.Endpoints.UpdateParameters;

public class UpdateParametersQueryDtoValidator : AbstractValidator<UpdateParametersQueryDto>
{
    public UpdateParametersQueryDtoValidator(IValidator<ParametersDto> parametersValidator)
    {
        RuleFor(q => q.Parameters)
            .NotEmpty()
            .SetValidator(parametersValidator);
    }
}
