/*
 * Declares five alarm and message feedback queries; each takes the same query object and returns a
 * period analysis result, covering a summary, count detail, detail time, count per type or item
 * detail.
 */
using Jalvavel.Logic.Objects.Analysis;

#nullable disable
namespace Jalvavel.Logic.Repositories.Analysis;

public interface IFeedbackCslAlarmMessageRepository
{
  IFeedbackDataAnalysisPeriodResult GetAlarmAndMessageSummary(
    IFeedbackCslAlarmMessageQueryObject queryObject);

  IFeedbackDataAnalysisPeriodResult GetAlarmAndMessageCountDetail(
    IFeedbackCslAlarmMessageQueryObject queryObject);

  IFeedbackDataAnalysisPeriodResult GetAlarmAndMessageDetailTime(
    IFeedbackCslAlarmMessageQueryObject queryObject);

  IFeedbackDataAnalysisPeriodResult GetAlarmAndMessageDetailCountForType(
    IFeedbackCslAlarmMessageQueryObject queryObject);

  IFeedbackDataAnalysisPeriodResult GetAlarmsAndMessageDetailsItem(
    IFeedbackCslAlarmMessageQueryObject queryObject);
}
