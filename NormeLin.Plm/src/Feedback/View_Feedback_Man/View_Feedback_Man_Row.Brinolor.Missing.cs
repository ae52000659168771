namespace NormeLin.Plm.Feedback.View_Feedback_Man
{
    /// <summary>
    /// The column of the feedback view that the Brinolor feedback import (051, another version) finds its row by; it
    /// reads the view's column of its name, as View_Feedback_Man_Row.Mobile.Missing.cs does.
    /// </summary>
    public partial class View_Feedback_Man_Row
    {
        public object FEEDBACK_ID
        {
            get { return this["FEEDBACK_ID"]; }
            set { this["FEEDBACK_ID"] = value; }
        }
    }
}
