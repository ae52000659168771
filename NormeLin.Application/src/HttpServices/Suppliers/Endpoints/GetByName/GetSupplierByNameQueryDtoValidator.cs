/*
 * Checks a supplier lookup by name by applying the shared name rules to Name, with 50 passed in.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.Suppliers.Endpoints.GetByName;

public class GetSupplierByNameQueryDtoValidator : AbstractValidator<GetSupplierByNameQueryDto>
{
	public GetSupplierByNameQueryDtoValidator()
	{
		RuleFor(w => w.Name)
			.SetNameRules(50);
	}
}
