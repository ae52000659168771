/*
 * Validates deleting thresholds by stock article ids: the id list must be non-empty and each id,
 * plus the company id, must pass the id rules.
 */
namespace Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.DeleteByStockArticleIds;

using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

public class DeleteByStockArticleIdsQueryDtoValidator : AbstractValidator<DeleteByStockArticleIdsQueryDto> {
    public DeleteByStockArticleIdsQueryDtoValidator() {
        RuleFor(x => x.StockArticleIds)
            .SetNotEmptyRule()
            .ForEach(rule => rule.SetIdRules());

        RuleFor(x => x.CompanyId)
            .SetIdRules();
    }
}
