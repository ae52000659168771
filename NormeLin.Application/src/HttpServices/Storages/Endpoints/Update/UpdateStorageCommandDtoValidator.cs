/*
 * Checks an update-storage command: Id gets only the shared ID rules, and Data must pass the
 * not-empty rule before the constructor-supplied DataStorageDto validator checks its own fields.
 */
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.Storages.Dto;

using FluentValidation;

namespace NormeLin.HttpServices.Storages.Endpoints.Update;

public class UpdateStorageCommandDtoValidator : AbstractValidator<UpdateStorageCommandDto>
{
    public UpdateStorageCommandDtoValidator(IValidator<DataStorageDto> updateStorageDtoValidator)
    {
        RuleFor(x => x.Id)
            .SetIdRules();

        RuleFor(x => x.Data)
            .SetNotEmptyRule()
            .SetValidator(updateStorageDtoValidator);
    }
}
