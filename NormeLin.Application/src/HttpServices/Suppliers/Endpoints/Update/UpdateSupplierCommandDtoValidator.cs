/*
 * Checks a supplier update. Id gets the shared id rules. Data must be present and must pass the
 * injected DataSupplierDto validator, the same type the add-supplier validator takes.
 */
using FluentValidation;
using NormeLin.HttpServices.Suppliers.Dto;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.Suppliers.Endpoints.Update;

public class UpdateSupplierCommandDtoValidator : AbstractValidator<UpdateSupplierCommandDto>
{
	public UpdateSupplierCommandDtoValidator(IValidator<DataSupplierDto> updateSupplierDtoValidator)
	{
		RuleFor(w => w.Id)
			.SetIdRules();

		RuleFor(w => w.Data)
			.SetNotEmptyRule()
			.SetValidator(updateSupplierDtoValidator);
	}
}
