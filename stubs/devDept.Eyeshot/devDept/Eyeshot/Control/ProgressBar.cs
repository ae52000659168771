// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
using System.Drawing;

namespace devDept.Eyeshot.Control
{
    /// <summary>The bar that shows the progress of a work unit in the workspace.</summary>
    public class ProgressBar
    {
        /// <summary>How the bar is drawn.</summary>
        public enum styleType
        {
            Circular,
            Ribbon,
            // A name another version of the library gives; ElnoRa.Graphics sets it.
            Flat,
        }

        public bool Visible { get; set; }

        public Color TextColor { get; set; } = Color.Black;

        public styleType StyleMode { get; set; }
    }
}
