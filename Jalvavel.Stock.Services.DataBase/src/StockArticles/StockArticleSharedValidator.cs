/*
 * Validates the shared stock-article fields: each referenced id gets the common id rules, the ids
 * are also checked together as a set, and the external key gets nullable text rules capped at 128.
 */
using GarteVia.Core.SqlData.Extensions.Data;
using Jalvavel.Stock.StockArticles;

namespace Jalvavel.Stock.Services.DataBase.StockArticles;

using FluentValidation;

public class StockArticleSharedValidator : AbstractValidator<IStockArticleShared>
{
	public StockArticleSharedValidator()
	{
		RuleFor(e => e.ProfileId).SetIdRules();
		RuleFor(e => e.MaterialId).SetIdRules();
		RuleFor(e => e.TreatmentId).SetIdRules();
		RuleFor(e => e.PaintingId).SetIdRules();
		RuleFor(e => e.ProductId).SetIdRules();
		RuleFor(e => e.PartId).SetIdRules();
		// When the combined check fails, the error is recorded under "StockArticle" with the
		// check's own message rather than against any single id.
		RuleFor(stockArticle => stockArticle)
			.Custom((stockArticle, context) =>
			{
				var (isValid, errorMessage) = StockArticle.AreStockArticleIdsValid(stockArticle);
				if (!isValid)
				{
					context.AddFailure("StockArticle", errorMessage);
				}
			});
		
		RuleFor(e => e.ValuationUnitId).SetIdRules();
		
		RuleFor(e => e.ExternalKey).SetNullableTextRules(128);
	}
}
