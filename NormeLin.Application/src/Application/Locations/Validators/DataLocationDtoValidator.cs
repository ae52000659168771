using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.Locations.Dto;
using NormeLin.Locations;

namespace NormeLin.Application.Locations.Validators;

/// <inheritdoc cref="DataLocationDto" />
public class DataLocationDtoValidator : AbstractValidator<DataLocationDto>
{
    /// <summary>
    /// Validation to be performed when reading DTO from CSV file
    /// </summary>
    /// <param name="sharedValidator">Shared validator, used to validate DTO for new and existing entities</param>
    public DataLocationDtoValidator(IValidator<ILocationShared> sharedValidator)
    {
        // Locations only get the shared rules, with no extra enum check on any field.
        RuleFor(x => x).SetDataRules(sharedValidator);
    }
}
