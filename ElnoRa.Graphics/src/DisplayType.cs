using System;

namespace ElnoRa.Graphics
{
    /// <summary>
    /// What a viewport or engine displays; a flags mask (callers ask for Display2D | Display3D).
    /// The Eyeshot engine displays all, the GDI engine an image. The bit values are chosen after
    /// ValvoNia.Cad.Graphics.DisplayType (Display2D = 1, Display3D = 2, Unknown = 0).
    /// </summary>
    [Flags]
    public enum DisplayType
    {
        Unknown = 0,
        Display2D = 1,
        Display3D = 2,
        DisplayAll = Display2D | Display3D,
        DisplayImage = 4,
        // Other-version member: the front-view display 053's affair screen redraws after a preview option changes; own value (chosen).
        ViewportFacade = 8,
    }
}
