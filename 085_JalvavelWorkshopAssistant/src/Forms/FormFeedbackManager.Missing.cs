using System;

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Members of the feedback screen's manager that the pieces use and that no piece declares.
    /// </summary>
    internal sealed partial class FormFeedbackManager
    {
        /// <summary>
        /// The elapsed time of the running checking: set when the checking state is refreshed, one second added per
        /// tick of the checking clock, shown by UpdateCheckingTimeLabel.
        /// </summary>
        private TimeSpan checkingTimer;
    }
}
