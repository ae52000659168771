// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
// The piece of the partial class Workspace that tells of selection changes made in the view; the
// stand-in's view selects nothing by itself, so the event is raised by no pick.
namespace devDept.Eyeshot.Control
{
    public abstract partial class Workspace
    {
        /// <summary>Raised when a pick in the view changes the selection.</summary>
        public event SelectionChangedEventHandler SelectionChanged;
    }
}
