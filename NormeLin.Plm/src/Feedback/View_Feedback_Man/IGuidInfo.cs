/*
 * Settable ids with a GuidInt string; SubAssId alone is nullable, so it may be absent.
 */
namespace NormeLin.Plm.Feedback.View_Feedback_Man
{
    public interface IGuidInfo
    {
        int AssId { get; set; }
        int Ord { get; set; }
        int KeyRiId { get; set; }
        int KeyDiId { get; set; }

        string GuidInt { get; set; }

        int? SubAssId { get; set; }
    }
}
