using System;

namespace ElnoRa.Graphics
{
    /// <summary>
    /// A modeler that draws through Eyeshot; GraphicControl's Get2DModelers/Get3DModelers pick its viewports by it.
    /// </summary>
    public interface IGraphicEyeshotModeler : IGraphicModeler
    {
        event EventHandler ModelerCompleted;

        // The layers, blocks and entities of the drawing, and their display one by one: Jalvavel.Viewer (114) lists
        // them in its CAD panels and shows or hides what the user checks.
        System.Collections.Generic.List<devDept.Eyeshot.Layer> GetLayers();

        System.Collections.Generic.Dictionary<string, devDept.Eyeshot.Block> GetBlocks();

        System.Collections.Generic.List<devDept.Eyeshot.Entities.Entity> GetEntities();

        void ShowLayer(devDept.Eyeshot.Layer layer);

        void HideLayer(devDept.Eyeshot.Layer layer);

        void ShowBlock(string blockName);

        void HideBlock(string blockName);

        void ShowEntity(devDept.Eyeshot.Entities.Entity entity);

        void HideEntity(devDept.Eyeshot.Entities.Entity entity);
    }
}
