// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
using System.Windows.Forms;

namespace devDept.Eyeshot.Control
{
    /// <summary>The drawing control. A plain stand-in: it shows an empty view.</summary>
    public abstract class WorkspaceBase : UserControl
    {
    }
}
