/*
 * Validates a storage request body. It applies the injected shared storage validator's data rules
 * to the whole DTO, then the injected location save validator to each entry of Locations.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.Locations.Dto;
using NormeLin.HttpServices.Storages.Dto;
using NormeLin.Storages;

namespace NormeLin.Application.Storages.Validators;

public class DataStorageDtoValidator : AbstractValidator<DataStorageDto>
{
    public DataStorageDtoValidator(IValidator<IStorageShared> sharedValidator, ISaveIdDtoValidator<DataLocationDto> saveIdLocationValidator)
    {
        RuleFor(t => t)
            .SetDataRules(sharedValidator);
        
        RuleForEach(t => t.Locations)
            .SetDataRules(saveIdLocationValidator);
    }
}
