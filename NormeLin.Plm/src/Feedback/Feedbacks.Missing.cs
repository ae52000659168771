using System;
using System.Collections.Generic;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;

namespace NormeLin.Plm.Feedback
{
    public partial class Feedbacks
    {
        /// <summary>
        /// Turns consolidated feedback rows (read with the FbkCsl-to-raw column names, see ColMappings.ffcToffrMappings)
        /// into raw feedback and writes them; the errors of single rows come back in the list (024's Taltanor export logs them).
        /// Its body did not come with the commit (nor did UpdateDB's, which it rests on).
        /// </summary>
        public List<Exception> FbkCslToRaw(FeedbackFbkCsl_Table fbkCslTable)
        {
            throw new NotSupportedException("Feedbacks.FbkCslToRaw: its body did not come with the commit");
        }
    }
}
