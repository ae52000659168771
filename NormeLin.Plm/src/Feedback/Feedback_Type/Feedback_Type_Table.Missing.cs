namespace NormeLin.Plm.Feedback.Feedback_Type
{
    public partial class Feedback_Type_Table
    {
        /// <summary>The table's name, as its SetDescription gives it (053's drawing screen names it for its feedback grid).</summary>
        public const string tableFeedback_Type = "FEEDBACK_TYPE";

        /// <summary>
        /// The external-code column of another version that 053's drawing screen shows in its feedback grid; the table
        /// holds none: its own name (chosen).
        /// </summary>
        public const string FBT_EXT_COD = "FBT_EXT_COD"; // chosen
    }
}
