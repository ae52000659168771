/*
 * Validates DataProductDto with FluentValidation, running shared data rules on the whole object
 * and enum rules on Status.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.Products.Dto;
using NormeLin.Products;

namespace NormeLin.Application.Products.Validators;

public class DataProductDtoValidator : AbstractValidator<DataProductDto>
{
    public DataProductDtoValidator(IValidator<IProductShared> sharedValidator)
    {
        
        // The rule targets the object itself so that SetDataRules can hand it to the injected
        // validator.
        RuleFor(c => c).SetDataRules(sharedValidator); 
        
        RuleFor(c => c.Status).SetEnumRules();

    }
}
