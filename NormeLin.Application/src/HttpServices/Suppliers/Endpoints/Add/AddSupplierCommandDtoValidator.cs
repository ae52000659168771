/*
 * Checks an add-supplier request. The Data payload must be present, and the injected
 * DataSupplierDto validator then checks its contents. An add request has no Id to check.
 */
using FluentValidation;
using NormeLin.HttpServices.Suppliers.Dto;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.Suppliers.Endpoints.Add;

public class AddSupplierCommandDtoValidator : AbstractValidator<AddSupplierCommandDto>
{
	public AddSupplierCommandDtoValidator(IValidator<DataSupplierDto> supplierValidator)
	{
		RuleFor(w => w.Data)
			.SetNotEmptyRule()
			.SetValidator(supplierValidator);
	}
}
