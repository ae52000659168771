// The status column of the feedback view that the workshop assistant's feedback screen (085, its barcode routine
// FormFeedbackManager.ProcessBarCode) reads by its name of another version;
// it reads the view's column of its name, as the columns of View_Feedback_Man_Row.Columns.cs do.
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Feedback.View_Feedback_Man
{
    public partial class View_Feedback_Man_Row
    {
        /// <summary>The row's status code: a scanned nesting or profile on the bundles or bars tab selects only rows of status 3.</summary>
        public object PA_STATUS_CODE
        {
            get { return this["PA_STATUS_CODE"]; }
            set { this["PA_STATUS_CODE"] = value; }
        }

        /// <summary>True when the row has no status code.</summary>
        public bool IsPA_STATUS_CODENull()
        {
            return PA_STATUS_CODE.IsNullOrDbNull();
        }
    }
}
