/*
 * Validates a product add command by requiring Data and handing it to the injected product data
 * validator. No Id is checked here.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.Products.Dto;

namespace NormeLin.HttpServices.Products.Endpoints.Add;

public class AddProductCommandDtoValidator : AbstractValidator<AddProductCommandDto>
{
	public AddProductCommandDtoValidator(IValidator<DataProductDto> addProductValidator)
	{
		RuleFor(dto => dto.Data).SetNotEmptyRule().SetValidator(addProductValidator);
	}
}
