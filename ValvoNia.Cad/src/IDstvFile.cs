/*
 * DSTV graphics file contract that adds scribing and flange-radius options, all defaulting to
 * false.
 */
namespace ValvoNia.Cad {
    public interface IDstvFile : ICadGraphicsFile {
        void SetOptions(bool scribing = false, bool scribingKO = false, bool topFlangeClockwiseRadius = false);
    }
}
