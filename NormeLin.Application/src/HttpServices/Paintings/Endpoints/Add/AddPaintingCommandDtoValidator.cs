/*
 * Validates an add request for a painting by requiring its Data object and passing it to the
 * injected DataPaintingDto validator, which is not run when Data is null.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.Paintings.Dto;

namespace NormeLin.HttpServices.Paintings.Endpoints.Add
{
    public class AddPaintingCommandDtoValidator:
        AbstractValidator<AddPaintingCommandDto>
    {
        public AddPaintingCommandDtoValidator(IValidator<DataPaintingDto> materialValidator)
        {
            this.RuleFor(paintingDto => paintingDto.Data)
                .SetNotEmptyRule()
                .SetValidator(materialValidator);
        }
    }
}
