namespace Jalvavel.Processes.Base.Link;

/// <summary>
/// Export of feedback data (the loader's link type 9); it runs as any other export link.
/// </summary>
public interface IFeedbackDataExport : ILinkExport
{
}
