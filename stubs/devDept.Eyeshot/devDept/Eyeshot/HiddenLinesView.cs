// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
namespace devDept.Eyeshot
{
    /// <summary>A job that builds a hidden-line view of the scene.</summary>
    public abstract class HiddenLinesView : WorkUnit
    {
        protected HiddenLinesView(HiddenLinesViewSettings settings)
        {
            HdlViewSettings = settings;
        }

        public HiddenLinesViewSettings HdlViewSettings { get; }
    }
}
