/*
 * Validates an add request for a material by requiring its Data object and passing it to the
 * injected DataMaterialDto validator, whose errors appear under the Data path.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.Materials.Dto;

namespace NormeLin.HttpServices.Materials.Endpoints.Add
{
    public class AddMaterialCommandDtoValidator: AbstractValidator<AddMaterialCommandDto>
    {
        public AddMaterialCommandDtoValidator(IValidator<DataMaterialDto> materialValidator)
        {
            this.RuleFor(materialDto => materialDto.Data)
                .SetNotEmptyRule()
                .SetValidator(materialValidator);
        }
    }
}
