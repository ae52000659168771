// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
using System.Drawing;

namespace devDept.Eyeshot
{
    /// <summary>The settings of the hidden-lines display mode.</summary>
    public class HiddenLinesSettings
    {
        public float EdgeThickness { get; set; } = 1f;

        public devDept.Eyeshot.Control.hiddenLinesColorMethodType ColorMethod { get; set; }

        public bool DashedHiddenLines { get; set; }

        public Color DashedHiddenLinesColor { get; set; } = Color.Gray;

        public int DashedHiddenLinesPattern { get; set; } = 0x0F0F;

        public float DashedHiddenLinesThickness { get; set; } = 1f;

        public Color EdgeColor { get; set; } = Color.Black;

        public devDept.Eyeshot.Control.edgeColorMethodType EdgeColorMethod { get; set; }

        public bool Lighting { get; set; }

        public bool ShowEdges { get; set; } = true;

        public bool ShowInternalWires { get; set; }

        public Color SilhouetteColor { get; set; } = Color.Black;

        public float SilhouetteThickness { get; set; } = 1f;

        public devDept.Eyeshot.Control.silhouettesDrawingType SilhouettesDrawingMode { get; set; }

        public Color WireColor { get; set; } = Color.Black;

        /// <summary>Where the colour of the wires comes from.</summary>
        public devDept.Eyeshot.Control.edgeColorMethodType WireColorMethod { get; set; }

        public float WireThickness { get; set; } = 1f;
    }
}
