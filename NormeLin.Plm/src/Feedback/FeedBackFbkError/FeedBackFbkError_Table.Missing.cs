// FeedBackFbkError_Table(): the empty table that 053's mismatch screen (FormFixMissmatchManager) starts its quarantine fields with,
// written from its callers as its sibling FeedbackFbkRaw_Table's.
namespace NormeLin.Plm.Feedback.FeedBackFbkError
{
    public partial class FeedBackFbkError_Table
    {
        public FeedBackFbkError_Table() { }
    }
}
