/*
 * Validates a delete-article command, and the only rule is the shared id rule set on Id.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

namespace Jalvavel.Stock.HttpServices.StockArticles.Endpoints.Delete;

public class DeleteStockArticleCommandDtoValidator : AbstractValidator<DeleteStockArticleCommandDto>
{
    public DeleteStockArticleCommandDtoValidator()
        => RuleFor(x => x.Id).SetIdRules();
}
