/*
 * Declares five queries over CSL alarms and messages. Each takes the same query object type and
 * returns an IFeedbackDataAnalysisPeriodResult, so they differ only in which summary, count, time,
 * type or item breakdown they produce.
 */
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects.Analysis;
using ZalneBex.Enums.Feedback;

namespace Jalvavel.Logic.Objects.Providers.Analysis {
	public interface IFeedbackCslAlarmAndMessageProvider {
		IFeedbackDataAnalysisPeriodResult GetAlarmAndMessageSummary(IFeedbackCslAlarmMessageQueryObject queryObject);
		IFeedbackDataAnalysisPeriodResult GetAlarmAndMessageDetailCount(IFeedbackCslAlarmMessageQueryObject queryObject);
		IFeedbackDataAnalysisPeriodResult GetAlarmAndMessageDetailTime(IFeedbackCslAlarmMessageQueryObject queryObject);
		IFeedbackDataAnalysisPeriodResult GetAlarmAndMessageDetailCountForType(IFeedbackCslAlarmMessageQueryObject queryObject);
		IFeedbackDataAnalysisPeriodResult GetAlarmAndMessageDetailsItem(IFeedbackCslAlarmMessageQueryObject feedbackCslAlarmMessageQueryObject);
	}
}
