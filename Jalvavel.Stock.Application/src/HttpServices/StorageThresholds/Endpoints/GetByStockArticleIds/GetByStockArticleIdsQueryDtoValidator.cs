/*
 * Validates a threshold lookup by stock article ids, checking the id list and the company id with
 * the shared rules.
 */
namespace Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.GetByStockArticleIds;

using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

public class GetByStockArticleIdsQueryDtoValidator : AbstractValidator<GetByStockArticleIdsQueryDto> {
    public GetByStockArticleIdsQueryDtoValidator() {
        // The list must be non-empty, and ForEach runs the id rules on each element, so one bad id
        // fails validation.
        RuleFor(x => x.StockArticleIds)
            .SetNotEmptyRule()
            .ForEach(rule => rule.SetIdRules());

        RuleFor(x => x.CompanyId)
            .SetIdRules();
    }
}
