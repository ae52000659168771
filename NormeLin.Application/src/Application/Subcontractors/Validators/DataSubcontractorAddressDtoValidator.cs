/*
 * Validates a subcontractor address DTO against the shared supplier-address rules, then checks its
 * nested address, when present, with the save-id address validator.
 */
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.Addresses;
using NormeLin.HttpServices.Addresses.Dto;
using NormeLin.HttpServices.Subcontractors.Dto;
using NormeLin.SupplierAddresses;
using FluentValidation;

namespace NormeLin.Application.Subcontractors.Validators;

public class DataSubcontractorAddressDtoValidator : AbstractValidator<DataSubcontractorAddressDto>
{
    public DataSubcontractorAddressDtoValidator(IValidator<ISupplierAddressShared> sharedValidator,
                                                       ISaveIdDtoValidator<DataAddressDto> saveIdAddressValidator)
    {
        RuleFor(x => x)
            .SetDataRules(sharedValidator);

        // The When guard skips a null Address entirely, so no nested error is raised for it.
        RuleFor(x => x.Address!)
            .SetDataRules(saveIdAddressValidator)
            .When(x => x.Address is not null);
    }
}
