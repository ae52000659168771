// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
using System.Drawing;

namespace devDept.Eyeshot
{
    /// <summary>The pens of a hidden-line view.</summary>
    public class HiddenLinesViewSettings
    {
        public Pen PenEdge { get; set; } = new Pen(Color.Black);

        public Pen PenSilhouette { get; set; } = new Pen(Color.Black);

        public Pen PenWire { get; set; } = new Pen(Color.Black);

        public Pen PenHiddenEdge { get; set; } = new Pen(Color.Gray);

        public Pen PenHiddenSilhouette { get; set; } = new Pen(Color.Gray);

        public Pen PenHiddenWire { get; set; } = new Pen(Color.Gray);
    }
}
