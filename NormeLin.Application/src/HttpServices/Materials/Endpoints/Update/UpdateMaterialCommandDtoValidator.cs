/*
 * Validates an update request for a material: Id gets the shared id rules, and Data must pass the
 * shared not-empty rule and is then checked by the injected DataMaterialDto validator.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.Materials.Dto;

namespace NormeLin.HttpServices.Materials.Endpoints.Update

{
    public class UpdateMaterialCommandDtoValidator: AbstractValidator<UpdateMaterialCommandDto>
    {
        public UpdateMaterialCommandDtoValidator(IValidator<DataMaterialDto> updateMaterialDtoValidator)
        {
            this.RuleFor(x => x.Id)
                .SetIdRules();
                
            this.RuleFor(updateMaterialDto => updateMaterialDto.Data)
                .SetNotEmptyRule()
                .SetValidator(updateMaterialDtoValidator);
        }
    }
}
