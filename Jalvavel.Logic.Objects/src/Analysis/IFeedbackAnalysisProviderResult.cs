namespace Jalvavel.Logic.Objects.Analysis;

/// <summary>
/// The base of the results that the feedback analysis provider returns.
/// </summary>
public interface IFeedbackAnalysisProviderResult
{
}
