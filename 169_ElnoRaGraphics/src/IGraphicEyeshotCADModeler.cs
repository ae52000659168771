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

        ICadGraphicsFile CadFile { get; }
    }
}
