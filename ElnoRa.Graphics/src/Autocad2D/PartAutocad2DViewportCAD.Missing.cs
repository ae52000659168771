namespace ElnoRa.Graphics.Autocad2D
{
    public sealed partial class PartAutocad2DViewportCAD
    {
        /// <summary>The layers of the drawing this viewport shows (IGraphicAutocad2DModeler.GetLayers, written from 116's DXF import screen).</summary>
        public devDept.Eyeshot.LayerKeyedCollection GetLayers() => Layers;
    }
}
