/*
 * Validates a subcontractor save DTO. The whole DTO gets the shared supplier rules and single
 * fields get enum and id rules. Each of the four collections gets per-element rules, with
 * addresses and contacts handed to their save-id validators.
 */
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.Contacts;
using NormeLin.HttpServices.Contacts.Dto;
using NormeLin.HttpServices.Subcontractors.Dto;
using NormeLin.HttpServices.Units.Dto;
using NormeLin.SupplierAddresses;
using NormeLin.Suppliers;
using FluentValidation;

namespace NormeLin.Application.Subcontractors.Validators;

public class DataSubcontractorDtoValidator : AbstractValidator<DataSubcontractorDto>
{
    public DataSubcontractorDtoValidator(IValidator<ISupplierShared> sharedValidator,
                                                ISaveIdDtoValidator<DataSubcontractorAddressDto> saveIdSubcontractorAddressValidator,
                                                ISaveIdDtoValidator<DataContactDto> saveIdContactValidator)
    {
        RuleFor(x => x)
            .SetDataRules(sharedValidator);

        RuleFor(x => x.UnitSystem)
            .SetEnumRules<DataSubcontractorDto, UnitSystemDto>();

        // CompanyId goes through the same id rules as each entry in CompanyIds and ToolingIds
        // below.
        RuleFor(x => x.CompanyId)
            .SetIdRules();

        // RuleForEach checks every element separately, so an error names the failing entry by its
        // index.
        RuleForEach(x => x.Addresses)
            .SetDataRules(saveIdSubcontractorAddressValidator);

        RuleForEach(x => x.Contacts)
            .SetDataRules(saveIdContactValidator);
        
        RuleForEach(x => x.ToolingIds)
            .SetIdRules();
        
        RuleForEach(x => x.CompanyIds)
            .SetIdRules();
    }
}
