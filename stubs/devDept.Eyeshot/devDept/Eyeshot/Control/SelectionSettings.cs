// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
using System.Drawing;

namespace devDept.Eyeshot.Control
{
    /// <summary>How the selected entities are drawn.</summary>
    public class SelectionSettings
    {
        /// <summary>The colour of the selected entities.</summary>
        public Color Color { get; set; } = Color.Yellow;

        /// <summary>How many times thicker the lines of the selected entities are drawn.</summary>
        public float LineWeightScaleFactor { get; set; } = 1;
    }
}
