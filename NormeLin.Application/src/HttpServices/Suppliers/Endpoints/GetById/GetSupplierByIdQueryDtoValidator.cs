/*
 * Checks a supplier lookup by id by chaining the shared not-empty rule ahead of the shared id
 * rules on Id.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.Suppliers.Endpoints.GetById;

public class GetSupplierByIdQueryDtoValidator : AbstractValidator<GetSupplierByIdQueryDto>
{
	public GetSupplierByIdQueryDtoValidator()
	{
		RuleFor(w => w.Id)
			.SetNotEmptyRule()
			.SetIdRules();
	}
}
