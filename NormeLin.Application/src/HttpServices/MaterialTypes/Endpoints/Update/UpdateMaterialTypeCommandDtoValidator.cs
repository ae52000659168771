/*
 * Validates an update request for a material type: Id gets the shared id rules, and Data is
 * checked by SetDataRules, which receives the injected DataMaterialTypeDto validator.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.MaterialTypes.Dto;

namespace NormeLin.HttpServices.MaterialTypes.Endpoints.Update

{
    public class UpdateMaterialTypeCommandDtoValidator: AbstractValidator<UpdateMaterialTypeCommandDto>
    {
        public UpdateMaterialTypeCommandDtoValidator(IValidator<DataMaterialTypeDto> dataValidator)
        {
            this.RuleFor(x => x.Id)
                .SetIdRules();
                
            this.RuleFor(x => x.Data)
                .SetDataRules(dataValidator);
        }
    }
}
