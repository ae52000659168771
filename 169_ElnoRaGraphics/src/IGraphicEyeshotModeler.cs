using System;

namespace ElnoRa.Graphics
{
    /// <summary>
    /// A modeler that draws through Eyeshot; GraphicControl's Get2DModelers/Get3DModelers pick its viewports by it.
    /// </summary>
    public interface IGraphicEyeshotModeler : IGraphicModeler
    {
        event EventHandler ModelerCompleted;
    }
}
