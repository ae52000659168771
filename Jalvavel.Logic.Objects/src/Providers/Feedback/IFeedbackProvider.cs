/*
 * Reads a company's feedback bar stock filtered by status, saves changed entries and returns a
 * list, and counts a company's entries in error.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Feedback;
using ZalneBex.Enums.Feedback;

namespace Jalvavel.Logic.Objects.Providers.Feedback {
	public interface IFeedbackProvider {
		List<IFeedbackBarStock> GetFeedbackBarStock(int cpyId, FeedbackBarStockStatusFilter feedbackBarStockStatusFilter);
		List<IFeedbackBarStock> UpdateFeedbackBarStocks(List<IFeedbackBarStock> feedbackBarStocks);
		int GetNumberOfFeedbackBarStockInError(int cpyId);
	}
}
