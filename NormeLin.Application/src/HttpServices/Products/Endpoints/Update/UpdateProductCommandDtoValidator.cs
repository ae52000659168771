/*
 * Validates a product update command. Id gets the shared id rules, while Data must be present and
 * is checked by the injected product data validator.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.Products.Dto;

namespace NormeLin.HttpServices.Products.Endpoints.Update;

public class UpdateProductCommandDtoValidator : AbstractValidator<UpdateProductCommandDto>
{
	public UpdateProductCommandDtoValidator(IValidator<DataProductDto> updateProductDtoValidator)
	{
		RuleFor(dto => dto.Id).SetIdRules();
		RuleFor(dto => dto.Data).SetNotEmptyRule().SetValidator(updateProductDtoValidator);
	}
}
