// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
using System.Drawing;

namespace devDept.Eyeshot.Control
{
    /// <summary>The border drawn round each viewport.</summary>
    public class BorderSettings
    {
        public bool Visible { get; set; } = true;

        public Color Color { get; set; } = Color.Black;

        public int CornerRadius { get; set; }
    }
}
