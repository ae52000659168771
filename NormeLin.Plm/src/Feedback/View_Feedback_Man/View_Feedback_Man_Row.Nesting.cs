using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Feedback.View_Feedback_Man
{
    // The cutting sheet and bar number of a nesting row, read from the columns ViewFeedbackManMapper maps them from.
    public partial class View_Feedback_Man_Row
    {
        public int NestingCuttingSheet => NESTING_NES_BON.ToInt32(0);

        public int NestingBarIdt => NESTING_BAR_IDT.ToInt32(0);
    }
}
