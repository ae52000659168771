// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
using devDept.Eyeshot.Control;

namespace devDept.Eyeshot
{
    /// <summary>Hidden-line settings taken from a viewport of a workspace.</summary>
    public class HiddenLinesViewSettingsEx : HiddenLinesViewSettings
    {
        internal HiddenLinesViewSettingsEx(Viewport viewport, IWorkspaceInternal workspace, hiddenLinesViewType viewType)
        {
            Viewport = viewport;
            ViewType = viewType;
        }

        public Viewport Viewport { get; }

        public hiddenLinesViewType ViewType { get; }
    }
}
