/*
 * Reads the feedback view rows for one workstation by passing the id to the provider and returning
 * its list as is; the disposal members only set a flag.
 */
using Jalvavel.Logic.Objects.Feedback.Interfaces;
using Jalvavel.Logic.Objects.Providers.Feedback;
using System;
using System.Collections.Generic;

namespace Jalvavel.Logic.Repositories.Feedback
{
    public class ViewFeedbackManRepository : RepositoryBase, IViewFeedbackManRepository
    {
        #region Fields

        /// <summary>
        /// Set on the first Dispose call so later calls do nothing; no method reads it, so
        /// GetByWorkstation still reaches the provider after disposal.
        /// </summary>
        private bool disposedValue;

        private IViewFeedbackManProvider feedbackProvider;

        #endregion Fields

        #region Constructors

        public ViewFeedbackManRepository(IViewFeedbackManProvider feedbackProvider)
        {
            this.feedbackProvider = feedbackProvider;
        }

        #endregion Constructors

        #region Methods

        public List<IViewFeedbackMan> GetByWorkstation(int workstationId)
        {
            return this.feedbackProvider.GetByWorkstation(workstationId);
        }

        protected virtual void Dispose(bool disposing)
        {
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
