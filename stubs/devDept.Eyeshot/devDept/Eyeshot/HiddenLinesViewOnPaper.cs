// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
using System.Drawing;
using System.Drawing.Printing;

namespace devDept.Eyeshot
{
    /// <summary>A hidden-line view printed on paper.</summary>
    public class HiddenLinesViewOnPaper : HiddenLinesView
    {
        public HiddenLinesViewOnPaper(HiddenLinesViewSettings settings)
            : base(settings)
        {
        }

        public RectangleF PrintRect { get; set; }

        /// <summary>Prints the view into PrintRect. The renderer is a plain stand-in: the view is empty.</summary>
        public void Print(PrintPageEventArgs e)
        {
        }
    }
}
