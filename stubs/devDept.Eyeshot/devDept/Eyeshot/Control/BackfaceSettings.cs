// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.

namespace devDept.Eyeshot.Control
{
    /// <summary>How the back faces of the scene are drawn.</summary>
    public class BackfaceSettings
    {
        public backfaceColorMethodType ColorMethod { get; set; }
    }
}
