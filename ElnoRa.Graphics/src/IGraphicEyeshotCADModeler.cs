using System;
using ValvoNia.Cad;

namespace ElnoRa.Graphics
{
    /// <summary>
    /// An Eyeshot modeler that shows a CAD file; GraphicControl.GetCADModelers picks its viewports by it.
    /// </summary>
    public interface IGraphicEyeshotCADModeler : IGraphicEyeshotModeler
    {
        event EventHandler CadFileLoaded;

        // Jalvavel.Viewer (114) applies its DSTV options when a file has been read; ViewportEyeshotCAD raises it.
        event EventHandler CadFileRead;

        ICadGraphicsFile CadFile { get; }
    }
}
