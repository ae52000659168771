using System;

namespace ElnoRa.Graphics
{
    /// <summary>
    /// The drawing engine behind a viewport; bits as in ValvoNia.UI.Cad.EngineType, where the
    /// Eyeshot bit is named Eyeshot (EyeshotUltimate here: chosen on that bit).
    /// </summary>
    [Flags]
    public enum EngineType
    {
        All = VGraphic | EyeshotUltimate | GDI,
        Unknown = 0,
        VGraphic = 1 << 0,
        EyeshotUltimate = 1 << 1,
        GDI = 1 << 2,
    }
}
