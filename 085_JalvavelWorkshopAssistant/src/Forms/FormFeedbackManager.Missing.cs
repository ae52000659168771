using System;
using System.Collections.Generic;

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

        /// <summary>
        /// The filter of the parts view (_primaryView) that the load sets before it takes the view from _feedbackView.
        /// </summary>
        private string _primaryViewFilter;

        /// <summary>
        /// The id whose preview is shown: a second request for the same id hides the preview and sets it back to -1.
        /// </summary>
        private int _previewedId;

        /// <summary>
        /// The company's plate workstations and its workstations of tool correction 15, read when the screen opens.
        /// </summary>
        private List<int> _plateWsIds;

        private List<int> _bradavanWsIds;

        /// <summary>
        /// The validate button (btnValidate): books the checked rows of the current list through ApplyFeedback, the
        /// routine that the ribbon's buttons region gives as the click per feedback.
        /// </summary>
        private void btnValidate_Click(object sender, EventArgs e)
        {
            ApplyFeedback();
        }
    }
}
