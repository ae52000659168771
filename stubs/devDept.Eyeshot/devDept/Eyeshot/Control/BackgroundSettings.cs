// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
using System.Drawing;

namespace devDept.Eyeshot.Control
{
    /// <summary>The colours the view's background is painted with, from the top colour to the bottom one.</summary>
    public class BackgroundSettings
    {
        public Color TopColor { get; set; } = Color.White;

        public Color BottomColor { get; set; } = Color.White;
    }
}
