using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Analysis;
using Jalvavel.Logic.Objects.Analysis.Helpers;
using Jalvavel.Logic.Objects.Providers.Analysis;
using Jalvavel.Logic.Repositories.Analysis;
using Jalvavel.Logic.Services.Analysis;
using Xunit;
using ZalneBex.Enums.Analysis;

namespace Jalvavel.Logic.Tests
{
    public class FeedbackCslAlarmMessageServiceTests
    {
        // 030's FeedbackCslAlarmMessageProvider reads the feedback database: the summaries come from memory here.
        private sealed class MemoryAlarmAndMessageProvider : IFeedbackCslAlarmAndMessageProvider
        {
            public List<object> Summaries = new List<object>();
            public IFeedbackCslAlarmMessageQueryObject Query;

            public IFeedbackDataAnalysisPeriodResult GetAlarmAndMessageSummary(IFeedbackCslAlarmMessageQueryObject queryObject)
            {
                Query = queryObject;
                var results = new Dictionary<IAnalysisPeriod, List<object>>();
                foreach (var period in queryObject.AnalysisPeriods)
                    results.Add(period, Summaries);
                return new FeedbackDataAnalysisPeriodResult(queryObject, null, FeedbackAnalysisQueryResultStatus.Ok, null, results);
            }

            public IFeedbackDataAnalysisPeriodResult GetAlarmAndMessageDetailCount(IFeedbackCslAlarmMessageQueryObject queryObject) => throw new NotSupportedException();
            public IFeedbackDataAnalysisPeriodResult GetAlarmAndMessageDetailTime(IFeedbackCslAlarmMessageQueryObject queryObject) => throw new NotSupportedException();
            public IFeedbackDataAnalysisPeriodResult GetAlarmAndMessageDetailCountForType(IFeedbackCslAlarmMessageQueryObject queryObject) => throw new NotSupportedException();
            public IFeedbackDataAnalysisPeriodResult GetAlarmAndMessageDetailsItem(IFeedbackCslAlarmMessageQueryObject feedbackCslAlarmMessageQueryObject) => throw new NotSupportedException();
        }

        [Fact]
        public void The_company_summary_adds_the_counts_of_every_workstation_of_the_period()
        {
            var period = PeriodType.Month.ToAnalysisPeriod(0);
            var provider = new MemoryAlarmAndMessageProvider();
            provider.Summaries.Add(new FeedbackCslAlarmAndMessageSummary { WorkstationId = 2, AnalysisPeriod = period, AlarmCount = 3, MessageCount = 1 });
            provider.Summaries.Add(new FeedbackCslAlarmAndMessageSummary { WorkstationId = 5, AnalysisPeriod = period, AlarmCount = 4, MessageCount = 2 });
            var service = new FeedbackCslAlarmMessageService(new FeedbackCslAlarmMessageRepository(provider));

            var summaries = service.GetGlobalAlarmAndMessageSummary(1, new List<IAnalysisPeriod> { period });

            var total = Assert.Single(summaries);
            Assert.Equal(-1, total.WorkstationId);
            Assert.Equal(7, total.AlarmCount);
            Assert.Equal(3, total.MessageCount);
            Assert.Equal(PeriodType.Month, total.AnalysisPeriod.PeriodType);
            Assert.Equal(FeedbackCslDataViewQuery.AlarmMessageSummary, provider.Query.FeedbackCslDataViewQuery);
            Assert.Equal(FeedbackAnalysisStatMode.Count, provider.Query.FeedbackAnalysisStatMode);
        }
    }
}
