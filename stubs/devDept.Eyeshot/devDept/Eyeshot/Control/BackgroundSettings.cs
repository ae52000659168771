// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
using System.Drawing;

namespace devDept.Eyeshot.Control
{
    /// <summary>The colours the view's background is painted with, from the top colour to the bottom one.</summary>
    public class BackgroundSettings
    {
        public Color TopColor { get; set; } = Color.White;

        public Color BottomColor { get; set; } = Color.White;

        /// <summary>True when the background is dark, so overlays are drawn in light colours.</summary>
        public bool IsDark => (TopColor.GetBrightness() + BottomColor.GetBrightness()) / 2 < 0.5f;
    }
}
