// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
using System.Drawing;

namespace devDept.Eyeshot
{
    /// <summary>A viewport decoration; the stand-in keeps only whether it is shown.</summary>
    public class CoordinateSystemIcon
    {
        public bool Visible { get; set; } = true;

        public Color ArrowColorX { get; set; } = Color.Red;

        public Color ArrowColorY { get; set; } = Color.Green;

        public Color ArrowColorZ { get; set; } = Color.Blue;

        public string LabelAxisX { get; set; } = "X";

        public string LabelAxisY { get; set; } = "Y";

        public string LabelAxisZ { get; set; } = "Z";

        public string LabelOrigin { get; set; } = string.Empty;

        public Color LabelColorName { get; set; } = Color.Black;

        public Font LabelFont { get; set; }
    }
}
