/*
 * Validates an add request for a material type by requiring its Data object and passing that
 * object to the injected DataMaterialTypeDto validator.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.MaterialTypes.Dto;

namespace NormeLin.HttpServices.MaterialTypes.Endpoints.Add
{
    public class AddMaterialTypeCommandDtoValidator: 
        AbstractValidator <AddMaterialTypeCommandDto>
    {
        public AddMaterialTypeCommandDtoValidator(IValidator<DataMaterialTypeDto> materialCodValidator)
        {
            // The child validator is not run when Data is null.
            this.RuleFor(materialTypeDto => materialTypeDto.Data)
                .SetNotEmptyRule()
                .SetValidator(materialCodValidator);
        }
    }
}
