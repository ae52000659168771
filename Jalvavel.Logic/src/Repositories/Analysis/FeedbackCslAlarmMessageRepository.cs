/*
 * Exposes five alarm-and-message analysis queries that all follow the same pattern. Each returns
 * null for a null query object. Otherwise it passes the query straight to the injected provider
 * and returns the provider's result unchanged. The class itself holds only the provider reference
 * and adds no transformation of its own.
 */
using Jalvavel.Logic.Objects.Analysis;
using Jalvavel.Logic.Objects.Providers.Analysis;

namespace Jalvavel.Logic.Repositories.Analysis
{
    internal class FeedbackCslAlarmMessageRepository : RepositoryBase, IFeedbackCslAlarmMessageRepository
    {
        /// <summary>
        /// Set by the constructor and read by every query method.
        /// </summary>
        private IFeedbackCslAlarmAndMessageProvider feedbackCslAlarmMessageProvider;

        /// <summary>
        /// The provider is stored without a null check, so a null provider only fails once a query
        /// runs with a non-null query object.
        /// </summary>
        public FeedbackCslAlarmMessageRepository(IFeedbackCslAlarmAndMessageProvider feedbackCslAlarmMessageProvider)
        {
            this.feedbackCslAlarmMessageProvider = feedbackCslAlarmMessageProvider;
        }



        public IFeedbackDataAnalysisPeriodResult GetAlarmAndMessageSummary(IFeedbackCslAlarmMessageQueryObject queryObject)
        {
            // Because of this null return, callers cannot tell a missing query object from a
            // provider that itself returned null.
            if (queryObject == null)
            {
                return null;
            }
            return this.feedbackCslAlarmMessageProvider.GetAlarmAndMessageSummary(queryObject);
        }

        public IFeedbackDataAnalysisPeriodResult GetAlarmAndMessageCountDetail(IFeedbackCslAlarmMessageQueryObject queryObject)
        {
            if (queryObject == null)
            {
                return null;
            }
            // Forwards to the provider's GetAlarmAndMessageDetailCount, whose name orders the
            // words differently from this method.
            return this.feedbackCslAlarmMessageProvider.GetAlarmAndMessageDetailCount(queryObject);
        }

        public IFeedbackDataAnalysisPeriodResult GetAlarmAndMessageDetailTime(IFeedbackCslAlarmMessageQueryObject queryObject)
        {
            if (queryObject == null)
            {
                return null;
            }
            return this.feedbackCslAlarmMessageProvider.GetAlarmAndMessageDetailTime(queryObject);
        }

        public IFeedbackDataAnalysisPeriodResult GetAlarmAndMessageDetailCountForType(IFeedbackCslAlarmMessageQueryObject queryObject)
        {
            if (queryObject == null)
            {
                return null;
            }
            return this.feedbackCslAlarmMessageProvider.GetAlarmAndMessageDetailCountForType(queryObject);
        }
        public IFeedbackDataAnalysisPeriodResult GetAlarmsAndMessageDetailsItem(IFeedbackCslAlarmMessageQueryObject alarmMessageQueryObject)
        {
            // Uses the same null guard as the other queries despite the differently named
            // parameter.
            if (alarmMessageQueryObject == null)
            {
                return null;
            }
            return this.feedbackCslAlarmMessageProvider.GetAlarmAndMessageDetailsItem(alarmMessageQueryObject);
        }
    }
}
