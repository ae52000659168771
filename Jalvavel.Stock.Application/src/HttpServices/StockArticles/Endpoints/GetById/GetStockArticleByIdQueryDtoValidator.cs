/*
 * Validates a stock article lookup query by requiring a non-empty Id that also satisfies the
 * shared id rules.
 */
namespace Jalvavel.Stock.HttpServices.StockArticles.Endpoints.GetById;

using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

public class GetStockArticleByIdQueryDtoValidator : AbstractValidator<GetStockArticleByIdQueryDto> {
    public GetStockArticleByIdQueryDtoValidator() {
        RuleFor(x => x.Id)
            .SetNotEmptyRule()
            .SetIdRules();
    }
}
