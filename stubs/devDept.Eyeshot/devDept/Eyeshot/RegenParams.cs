// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
using devDept.Eyeshot.Control;

namespace devDept.Eyeshot
{
    /// <summary>The settings of an entity's regeneration: the chordal error of its tessellation and the workspace it is drawn in.</summary>
    public class RegenParams
    {
        public RegenParams(double chordalErr, Workspace environment = null)
        {
            ChordalErr = chordalErr;
            Environment = environment;
        }

        public double ChordalErr { get; set; }

        public Workspace Environment { get; set; }
    }
}
