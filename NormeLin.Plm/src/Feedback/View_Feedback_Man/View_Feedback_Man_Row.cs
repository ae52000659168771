using System.Data;

namespace NormeLin.Plm.Feedback.View_Feedback_Man
{
    /// <summary>
    /// One row of the manual feedback view that View_Feedback_Man_Table lists and the shipping and production
    /// feedback read. Its columns come in as the callers are brought into the build.
    /// </summary>
    public partial class View_Feedback_Man_Row : Row
    {
        public View_Feedback_Man_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public View_Feedback_Man_Row(DataTable dt) : base(dt)
        {
        }
    }
}
