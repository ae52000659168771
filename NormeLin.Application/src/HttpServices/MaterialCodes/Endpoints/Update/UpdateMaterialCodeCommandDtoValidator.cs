/*
 * Validates an update request for a material code: Id gets the shared id rules, and Data must pass
 * the shared not-empty rule and then the injected DataMaterialCodeDto validator.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.MaterialCodes.Dto;

namespace NormeLin.HttpServices.MaterialCodes.Endpoints.Update
{
    public class UpdateMaterialCodeCommandDtoValidator: AbstractValidator<UpdateMaterialCodeCommandDto>
    {
        public UpdateMaterialCodeCommandDtoValidator(IValidator<DataMaterialCodeDto> updateMaterialDtoValidator)
        {
            this.RuleFor(x => x.Id)
                .SetIdRules();
                
            // Errors from the injected validator are reported under the Data property path.
            this.RuleFor(updateMaterialDto => updateMaterialDto.Data)
                .SetNotEmptyRule()
                .SetValidator(updateMaterialDtoValidator);
        }
    }
}
