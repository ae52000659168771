using System.ComponentModel;

namespace Jalvavel.GardaVan
{
    /// <summary>
    /// Background worker that carries the feedback work; the main window reads IsBusy to know
    /// whether it may close.
    /// </summary>
    class FeedbackThread : BackgroundWorker
    {
    }
}
