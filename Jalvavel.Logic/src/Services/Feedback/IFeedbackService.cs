using ZalneBex.Enums.Feedback;
using ZalneBex.Feedback;
using System.Collections.Generic;

namespace Jalvavel.Logic.Services.Feedback
{
    /// <summary>
    /// Provides methods for managing and retrieving feedback-related data.
    /// </summary>
    public interface IFeedbackService
    {
        /// <summary>
        /// Retrieves a list of feedback bar stocks that have not been processed.
        /// </summary>
        /// <param name="cpyId">The company id.</param>
        /// <returns>The feedback bar stock list.</returns>
        List<IFeedbackBarStockDto> GetFeedbackBarStockNotProcessed(int cpyId);
        /// <summary>
        /// Returns the company's feedback bar stocks narrowed by the given status filter, unlike
        /// the unfiltered not-processed variant above.
        /// </summary>
        List<IFeedbackBarStockDto> GetFeedbackBarStock(int cpyId, FeedbackBarStockStatusFilter feedbackBarStockStatusFilter);

        /// <summary>
        /// Updates the specified list of feedback bar stocks.
        /// </summary>
        /// <param name="feedbackBarStocks">The list of feedback bar stocks to update.</param>
        /// <returns>The list of feedback bar stocks after modifications.</returns>
        List<IFeedbackBarStockDto> UpdateFeedbackBarStocks(List<IFeedbackBarStockDto> feedbackBarStocks);

        /// <summary>
        /// Counts the company's feedback bar stocks in error, as a number rather than a list.
        /// </summary>
        int GetNumberOfFeedbackBarStockInError(int cpyId);
    }
}
