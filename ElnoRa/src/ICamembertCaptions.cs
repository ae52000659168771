/*
 * Read-only captions for four cases: no range, full range, part range and several ranges.
 */
namespace ElnoRa {
    public interface ICamembertCaptions {
        string NoRangeCaption { get; }

        string FullRangeCaption { get; }

        string PartRangeCaption { get; }

        string SeveralRangesCaption { get; }
    }
}
