/*
 * Checks an add-subcontractor command: Data must pass the not-empty rule, and its fields are then
 * validated by the DataSubcontractorDto validator passed into the constructor.
 */
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.Subcontractors.Dto;

using FluentValidation;

namespace NormeLin.HttpServices.Subcontractors.Endpoints.Add;

public class AddSubcontractorCommandDtoValidator : AbstractValidator<AddSubcontractorCommandDto>
{
    public AddSubcontractorCommandDtoValidator(IValidator<DataSubcontractorDto> supplierValidator)
    {
        RuleFor(x => x.Data)
            .SetNotEmptyRule()
            .SetValidator(supplierValidator);
    }
}
