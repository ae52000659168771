/*
 * Finished-part choice with three values: No, Yes, and Both.
 */
namespace NormeLin.Plm.PartView
{
    public enum FinishedPartState
    {
        No,
        Yes,
        Both
    }
}
