// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
namespace devDept.Eyeshot.Control
{
    public partial class Design
    {
        /// <summary>The settings of the hidden-lines display mode.</summary>
        public HiddenLinesSettings HiddenLines { get; } = new HiddenLinesSettings();

        /// <summary>Whether the frame rate is shown; the stand-in's renderer draws nothing.</summary>
        public bool ShowFps { get; set; }

        /// <summary>How the bounding box of the scene is shown.</summary>
        public BoundingBoxSettings BoundingBox => boundingBox ?? (boundingBox = new BoundingBoxSettings(Entities));

        private BoundingBoxSettings boundingBox;
    }
}
