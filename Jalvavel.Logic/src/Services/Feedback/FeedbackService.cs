/*
 * Moves feedback bar stock records between repository objects and DTOs around calls to the
 * feedback repository. Reads fetch records for a company id and a status filter and map them to a
 * DTO list. The update maps incoming DTOs to objects, passes them to the repository, and maps what
 * the repository returns back into DTOs, so callers get the repository's result rather than their
 * own input. The error count goes straight through.
 */
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Logic.Mappers.Feedback;
using Jalvavel.Logic.Objects.Feedback;
using Jalvavel.Logic.Repositories.Feedback;
using ZalneBex.Enums.Feedback;
using ZalneBex.Feedback;

namespace Jalvavel.Logic.Services.Feedback
{
    internal class FeedbackService : ServiceBase, IFeedbackService
    {
        private IFeedbackRepository feedbackRepository;

        public FeedbackService(IFeedbackRepository feedbackRepository)
        {
            this.feedbackRepository = feedbackRepository;
        }

        public List<IFeedbackBarStockDto> GetFeedbackBarStockNotProcessed(int cpyId)
        {
            // This works like GetFeedbackBarStock with the filter fixed to NotProcessed.
            var feedbackBarStocks = this.feedbackRepository.GetFeedbackBarStock(cpyId, FeedbackBarStockStatusFilter.NotProcessed);

            // ToList turns the mapper's sequence into the concrete list the interface returns.
            return FeedbackBarStockMapper.ToDto.FeedbackBarStockList(feedbackBarStocks).ToList();
        }

        public List<IFeedbackBarStockDto> GetFeedbackBarStock(int cpyId, FeedbackBarStockStatusFilter feedbackBarStockStatusFilter)
        {
            var feedbackBarStocks = this.feedbackRepository.GetFeedbackBarStock(cpyId, feedbackBarStockStatusFilter);

            return FeedbackBarStockMapper.ToDto.FeedbackBarStockList(feedbackBarStocks).ToList();
        }

        public List<IFeedbackBarStockDto> UpdateFeedbackBarStocks(List<IFeedbackBarStockDto> feedbackBarStocks)
        {
            // The DTOs are turned into repository objects first, because the repository update
            // takes objects, not DTOs.
            List<IFeedbackBarStock> feedbackBarStockList = FeedbackBarStockMapper.ToPoco.FeedbackBarStockList(feedbackBarStocks).ToList();
            var feedbackBarStockUpdated = this.feedbackRepository.UpdateFeedbackBarStocks(feedbackBarStockList);

            // The list returned comes from the repository's returned records, not from the DTOs
            // passed in.
            return FeedbackBarStockMapper.ToDto.FeedbackBarStockList(feedbackBarStockUpdated).ToList();
        }

        public int GetNumberOfFeedbackBarStockInError(int cpyId)
        {
            return this.feedbackRepository.GetNumberOfFeedbackBarStockInError(cpyId);
        }
    }
}
