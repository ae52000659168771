/*
 * Validates a supplier DTO by combining the shared supplier rules on the whole object, enum rules
 * on its unit system, and per-element rules for each address, contact and company ID.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.Contacts.Dto;
using NormeLin.HttpServices.Suppliers.Dto;
using NormeLin.HttpServices.Units.Dto;
using NormeLin.Suppliers;

namespace NormeLin.Application.Suppliers.Validators;

public class DataSupplierDtoValidator : AbstractValidator<DataSupplierDto>
{
  public DataSupplierDtoValidator(IValidator<ISupplierShared> sharedValidator,
    ISaveIdDtoValidator<DataSupplierAddressDto> saveIdSupplierAddressValidator,
    ISaveIdDtoValidator<DataContactDto> saveIdContactValidator)
  {
    RuleFor(x => x).SetDataRules(sharedValidator);
    RuleFor(x => x.UnitSystem).SetEnumRules();
    RuleForEach(x => x.Addresses).SetDataRules(saveIdSupplierAddressValidator);
    RuleForEach(x => x.Contacts).SetDataRules(saveIdContactValidator);

    // Each company ID is checked on its own, so an empty collection yields no checks.
    RuleForEach(x => x.CompanyIds).SetIdRules();
  }
}
