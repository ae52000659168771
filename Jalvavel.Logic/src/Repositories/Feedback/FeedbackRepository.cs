/*
 * Serves feedback bar stock reads, updates and an error count for a company by passing each call
 * straight to the feedback provider, with one shortcut that fixes the status filter. Dispose only
 * marks the object as disposed and does not touch the provider.
 */
using Jalvavel.Logic.Objects.Feedback;
using Jalvavel.Logic.Objects.Providers.Feedback;
using ZalneBex.Enums.Feedback;
using System;
using System.Collections.Generic;

namespace Jalvavel.Logic.Repositories.Feedback
{
    internal class FeedbackRepository : RepositoryBase, IFeedbackRepository, IDisposable
    {
        #region Fields

        private bool disposedValue;

        private IFeedbackProvider feedbackProvider;

        #endregion Fields

        #region Constructors

        public FeedbackRepository(IFeedbackProvider feedbackProvider)
        {
            this.feedbackProvider = feedbackProvider;
        }

        #endregion Constructors

        #region Methods

        public List<IFeedbackBarStock> GetFeedbackBarStockNotProcessed(int cpyId)
        {
            // Same as GetFeedbackBarStock with the filter fixed to NotProcessed.
            return this.feedbackProvider.GetFeedbackBarStock(cpyId, FeedbackBarStockStatusFilter.NotProcessed);
        }

        public List<IFeedbackBarStock> GetFeedbackBarStock(int cpyId, FeedbackBarStockStatusFilter feedbackBarStockStatusFilter)
        {
            return this.feedbackProvider.GetFeedbackBarStock(cpyId, feedbackBarStockStatusFilter);
        }

        public List<IFeedbackBarStock> UpdateFeedbackBarStocks(List<IFeedbackBarStock> feedbackBarStocks)
        {
            // The list returned is the one the provider hands back for the given items.
            return this.feedbackProvider.UpdateFeedbackBarStocks(feedbackBarStocks);
        }

        public int GetNumberOfFeedbackBarStockInError(int cpyId)
        {
            return this.feedbackProvider.GetNumberOfFeedbackBarStockInError(cpyId);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes every Dispose call after the first do nothing; no other member reads
            // it, so calls made after Dispose still reach the provider.
            if (!this.disposedValue)
            {
                this.disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        #endregion Methods
    }
}
