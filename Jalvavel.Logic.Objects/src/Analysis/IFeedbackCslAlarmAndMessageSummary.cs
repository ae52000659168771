namespace Jalvavel.Logic.Objects.Analysis;

/// <summary>
/// Alarm and message counts for one workstation over one analysis period.
/// </summary>
public interface IFeedbackCslAlarmAndMessageSummary : ILogicObject
{
    int WorkstationId { get; set; }
    IAnalysisPeriod AnalysisPeriod { get; set; }
    int MessageCount { get; set; }
    int AlarmCount { get; set; }
    // The names NormeLin.Plm's FeedbackCslAlarmMessageProvider (another version) reads the summary columns by.
    int NbAlarms { get; set; }
    int NbMessages { get; set; }
    System.DateTime? FirstOccurrenceDate { get; set; }
    string FormName { get; set; }
}
