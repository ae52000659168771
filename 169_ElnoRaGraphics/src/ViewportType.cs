using System;

namespace ElnoRa.Graphics
{
    /// <summary>
    /// The kinds of viewport a manager creates; a flags mask, so ViewportType.All asks for every
    /// kind (GraphicControl.CreateViewports and CloseViewports take it as a mask). The bit values
    /// are chosen: no file pins them.
    /// </summary>
    [Flags]
    public enum ViewportType
    {
        Unknown = 0,
        Solid3D = 1 << 0,
        Mesh3D = 1 << 1,
        Solid2D = 1 << 2,
        CAM2D = 1 << 3,
        CAD = 1 << 4,
        GdiEMF = 1 << 5,
        EyeshotCam2D = 1 << 6,
        Rensaren2D = 1 << 7,
        Rensaren3D = 1 << 8,
        All = Solid3D | Mesh3D | Solid2D | CAM2D | CAD | GdiEMF | EyeshotCam2D | Rensaren2D | Rensaren3D,
    }
}
