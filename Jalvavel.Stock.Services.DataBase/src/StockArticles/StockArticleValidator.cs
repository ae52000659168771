/*
 * Validates a whole StockArticle by applying the data rules together with the injected validator
 * for the shared fields.
 */
using GarteVia.Core.SqlData.Extensions.Data;
using Jalvavel.Stock.StockArticles;

namespace Jalvavel.Stock.Services.DataBase.StockArticles;

using FluentValidation;

public class StockArticleValidator : AbstractValidator<StockArticle>
{
	public StockArticleValidator(IValidator<IStockArticleShared> sharedValidator)
	{
		RuleFor(stockArticle => stockArticle).SetDataRules(sharedValidator);
	}
}
