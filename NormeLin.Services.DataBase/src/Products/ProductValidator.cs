/*
 * Validates a whole Product by passing an injected IProductShared validator into SetDataRules and
 * adding an enum check on Status against ProductStatus.
 */
namespace NormeLin.Services.DataBase.Products
{
    using GarteVia.Core.SqlData.Extensions.Data;
    using FluentValidation;
    using FluentValidation.Results;
    using NormeLin.Lib.Enums;
    using NormeLin.Products;

    /// <inheritdoc cref="Product"/>
    public class ProductValidator : AbstractValidator<Product>
    {
        public ProductValidator(IValidator<IProductShared> sharedValidator)
        {
            RuleFor(data => data).SetDataRules(sharedValidator);
            RuleFor(data => data.Status).SetEnumRules<Product, ProductStatus>();
        }
    }
}
