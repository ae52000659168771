// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.

namespace devDept.Eyeshot.Control
{
    /// <summary>How the viewports of a workspace are laid out.</summary>
    public enum viewportLayoutType
    {
        SingleViewport,
        TwoViewportsVertical,
        TwoViewportsHorizontal,
        ThreeViewports,
        FourViewports,
        Stacked,
    }
}
