/*
 * Checks a supplier delete request by applying only the shared id rules to Id.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.Suppliers.Endpoints.Delete;

public class DeleteSupplierCommandDtoValidator : AbstractValidator<DeleteSupplierCommandDto>
{
	public DeleteSupplierCommandDtoValidator()
	{
		RuleFor(w => w.Id)
			.SetIdRules();
	}
}
