/*
 * Validates a stock article update command; the Id is always checked, while the company id and the
 * nested data are checked only under conditions.
 */
namespace Jalvavel.Stock.HttpServices.StockArticles.Endpoints.Update;

using System.Linq;
using FluentValidation;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Extensions.Data;
using Jalvavel.Stock.HttpServices.StockArticles.Dto;

public class UpdateStockArticleCommandDtoValidator : AbstractValidator<UpdateStockArticleCommandDto> {
    public UpdateStockArticleCommandDtoValidator(IValidator<DataStockArticleDto> updateStockArticleDtoValidator) {
        RuleFor(x => x.Id)
            .SetIdRules();

        // The company id matters only when the data carries at least one threshold; a null Data or
        // null Thresholds skips this check.
        RuleFor(x => x.CompanyId)
            .SetIdRules()
            .When(cmd => cmd.Data?.Thresholds?.Any() == true);

        // When SkipUpdateStockArticles is true, none of these Data checks run; otherwise it must
        // be non-empty and pass the injected article validator.
        RuleFor(x => x.Data)
            .SetNotEmptyRule()
            .SetValidator(updateStockArticleDtoValidator)
            .When(cmd => !cmd.SkipUpdateStockArticles);
    }
}
