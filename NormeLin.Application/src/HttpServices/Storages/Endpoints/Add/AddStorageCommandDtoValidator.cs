/*
 * Checks an add-storage command by requiring Data to pass the not-empty rule and then the
 * DataStorageDto validator handed to the constructor.
 */
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.Storages.Dto;

using FluentValidation;

namespace NormeLin.HttpServices.Storages.Endpoints.Add;

public class AddStorageCommandDtoValidator : AbstractValidator<AddStorageCommandDto>
{
    public AddStorageCommandDtoValidator(IValidator<DataStorageDto> validator)
    {
        RuleFor(x => x.Data)
            .SetNotEmptyRule()
            .SetValidator(validator);
    }
}
