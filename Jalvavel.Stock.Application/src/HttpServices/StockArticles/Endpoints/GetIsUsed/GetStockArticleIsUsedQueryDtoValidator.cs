/*
 * Validates the query asking whether a stock article is in use: its Id must be non-empty and pass
 * the id rules.
 */
namespace Jalvavel.Stock.HttpServices.StockArticles.Endpoints.GetIsUsed;

using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

public class GetStockArticleIsUsedQueryDtoValidator : AbstractValidator<GetStockArticleIsUsedQueryDto> {
    public GetStockArticleIsUsedQueryDtoValidator() {
        RuleFor(x => x.Id)
            .SetNotEmptyRule()
            .SetIdRules();
    }
}
