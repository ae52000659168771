// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Translators), which no registry serves.
using devDept.Eyeshot.Control;

namespace devDept.Eyeshot.Translators
{
    /// <summary>What a file writer writes: the entities of the workspace (only the selected ones when asked).</summary>
    public class WriteParamsWithUnits
    {
        public WriteParamsWithUnits(Workspace workspace, bool selectedOnly = false, bool purge = false)
        {
            Workspace = workspace;
            SelectedOnly = selectedOnly;
            Purge = purge;
        }

        public Workspace Workspace { get; }

        public bool SelectedOnly { get; }

        public bool Purge { get; }
    }
}
