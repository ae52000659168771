// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
using System.Drawing;

namespace devDept.Eyeshot
{
    /// <summary>A hidden-line view printed on paper, for a preview of the given size.</summary>
    public class HiddenLinesViewOnPaperPreview : HiddenLinesViewOnPaper
    {
        public HiddenLinesViewOnPaperPreview(HiddenLinesViewSettings settings, Size size)
            : base(settings)
        {
            Size = size;
        }

        public Size Size { get; }
    }
}
