// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
using System.Drawing;

namespace devDept.Eyeshot.Control
{
    /// <summary>How the scene is drawn in one display mode (wireframe, shaded, rendered).</summary>
    public class DisplayModeSettings
    {
        public bool ShowEdges { get; set; } = true;

        public bool ShowInternalWires { get; set; }

        public Color EdgeColor { get; set; } = Color.Black;

        public edgeColorMethodType EdgeColorMethod { get; set; }

        public float EdgeThickness { get; set; } = 1f;

        public silhouettesDrawingType SilhouettesDrawingMode { get; set; }

        public shadowType ShadowMode { get; set; }

        public realisticShadowQualityType RealisticShadowQuality { get; set; }

        public bool PlanarReflections { get; set; }
    }
}
