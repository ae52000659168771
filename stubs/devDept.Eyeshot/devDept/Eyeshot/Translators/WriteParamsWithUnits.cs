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

        /// <summary>The author named in the file's header.</summary>
        public string Author { get; set; }

        /// <summary>The organization named in the file's header.</summary>
        public string Organization { get; set; }

        /// <summary>The system named in the file's header as the one that wrote it.</summary>
        public string OriginatingSystem { get; set; }

        /// <summary>The units the file is written in.</summary>
        public devDept.Geometry.linearUnitsType Units { get; set; }
    }
}
