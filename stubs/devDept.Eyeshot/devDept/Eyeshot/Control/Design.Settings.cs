// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
namespace devDept.Eyeshot.Control
{
    public partial class Design
    {
        /// <summary>The settings of the hidden-lines display mode.</summary>
        public HiddenLinesSettings HiddenLines { get; } = new HiddenLinesSettings();
    }
}
