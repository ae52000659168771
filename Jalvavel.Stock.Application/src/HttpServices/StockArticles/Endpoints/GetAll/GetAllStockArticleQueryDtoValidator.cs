/*
 * Validates the get-all stock article query by running the shared id rules on its company id, its
 * only checked field.
 */
namespace Jalvavel.Stock.HttpServices.StockArticles.Endpoints.GetAll;

using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

public class GetAllStockArticleQueryDtoValidator : AbstractValidator<GetAllStockArticleQueryDto> {
    public GetAllStockArticleQueryDtoValidator(IValidator<Dto.DataStockArticleDto> validator) {
        RuleFor(x => x.CompanyId)
            .SetIdRules();
    }
}
