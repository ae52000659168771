using System.Windows.Forms;
using DevComponents.AdvTree;
using Jalvavel.Forms.Data;
using NormeLin.Plm.Feedback.Feedback_Type;

namespace Jalvavel.Forms.Plm.Feedback
{
    /// <summary>
    /// Written from FormFeedbackTypeManager's calls (in no part): a node of the feedback-type tree is
    /// reserved when its row is one of the default types (FDB_TYP_DFT = 1, the row's IsDefault), the
    /// fixed rows that the manager's order checks keep in place and that user types sit between.
    /// </summary>
    public static class FeedbackTypeNodeExtensions
    {
        public static bool IsReserved(this Node node)
        {
            Feedback_Type_Row aRow = node.Tag as Feedback_Type_Row;
            return aRow != null && aRow.IsDefault();
        }
    }

    /// <summary>
    /// Written from FormFeedbackTypeManager's call (in no part): the lock key of the feedback-type table.
    /// </summary>
    public static class Lock_Table_Code
    {
        public const string Tor_004 = nameof(Tor_004);
    }

    /// <summary>
    /// Written from FormFeedbackTypeManager's call (in no part): the edit dialog of one feedback type,
    /// bound to the caller's binding source like the other FormEditBindingSource dialogs.
    /// </summary>
    public class FormFeedbackTypeEditManager : FormEditBindingSourceManager<FormFeedbackTypeEdit>
    {
        public FormFeedbackTypeEditManager(BindingSource bs)
            : base(bs)
        {
        }
    }
}
