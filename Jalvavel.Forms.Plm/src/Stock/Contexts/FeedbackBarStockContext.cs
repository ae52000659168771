/*
 * Holds the feedback-bar view model and the chosen output records on top of the base stock
 * context, built from an optional parent context.
 */
using ZalneBex.Feedback;
using System.Collections.Generic;

namespace Jalvavel.Forms.Plm.Stock.Contexts
{
	public class FeedbackBarStockContext : StockContext
	{
		FeedbackBarStockViewModel feedbackBarStockViewModel;
		internal FeedbackBarStockViewModel FeedbackBarStockViewModel
		{
			get => feedbackBarStockViewModel;
			set => feedbackBarStockViewModel = value;
		}
		/// <summary>
		/// Null until assigned, because nothing here creates the list.
		/// </summary>
		List<IFeedbackBarStockDto> selectedOutputs;
		internal List<IFeedbackBarStockDto> SelectedOutputs
		{
			get => selectedOutputs;
			set => selectedOutputs = value;
		}

		internal FeedbackBarStockContext(StockContext stockContext = null) : base(stockContext)
		{
		}
	}
}
