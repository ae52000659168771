/*
 * Validates an add-article command. The nested data is required and is checked by the injected
 * DataStockArticleDto validator. CompanyId is validated only when thresholds are supplied.
 */
using System.Linq;
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using Jalvavel.Stock.HttpServices.StockArticles.Dto;

namespace Jalvavel.Stock.HttpServices.StockArticles.Endpoints.Add;

public class AddStockArticleCommandDtoValidator : AbstractValidator<AddStockArticleCommandDto>
{
    public AddStockArticleCommandDtoValidator(IValidator<DataStockArticleDto> addStockArticleValidator)
    {
        // The When guard uses Data?. so a null Data does not throw here. Data with null or empty
        // Thresholds skips the CompanyId rules entirely.
        RuleFor(x => x.CompanyId)
            .SetIdRules()
            .When(x => x.Data?.Thresholds is not null && x.Data.Thresholds.Any());

        RuleFor(x => x.Data)
            .SetNotEmptyRule()
            .SetValidator(addStockArticleValidator);
    }
}
