/*
 * Validates a supplier address DTO: the shared supplier-address rules cover the whole object, and
 * the save-id address rules cover its nested Address only when it is non-null.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.Addresses.Dto;
using NormeLin.HttpServices.Suppliers.Dto;
using NormeLin.SupplierAddresses;

namespace NormeLin.Application.Suppliers.Validators;

public class DataSupplierAddressDtoValidator : AbstractValidator<DataSupplierAddressDto>
{
  public DataSupplierAddressDtoValidator(IValidator<ISupplierAddressShared> sharedValidator,
    ISaveIdDtoValidator<DataAddressDto> saveIdAddressValidator)
  {
    RuleFor(x => x).SetDataRules(sharedValidator);
    RuleFor(x => x.Address).SetDataRules(saveIdAddressValidator).When(x => x.Address != null);
  }
}
