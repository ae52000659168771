using System;

namespace ValvoNia.Services.Cad.Modeler
{
    /// <summary>
    /// Preview format for WPF.PowerCad.Progress
    /// </summary>
    public enum PreviewStreamFormat
    {
        /// <summary>
        /// WebGL is zero and therefore the default format.
        /// </summary>
        WebGL,
        OBJ,
        STL,
        STEP,
        GXF,
        // Other-version format that NormeLin.Plm (030: BenchProvider) asks bench previews in; a value of its own: chosen.
        HOOPS_HSF = 5,
        // Other-version format that 116's EasyCheck export writes its assembly files in; a value of its own: chosen.
        ASM = 6,
        // Other-version format: the SVG stream 116's Rensaren ISO writer asks its bar previews in; a value of its own: chosen.
        SVG = 7,
    }
}
