using System.Collections.Generic;
using devDept.Eyeshot.Entities;

namespace ElnoRa.Graphics
{
    /// <summary>
    /// A 2D modeler that shows an AutoCAD drawing.
    /// </summary>
    public interface IGraphicAutocad2DModeler : IGraphicModeler
    {
        List<Entity> Explode(Entity entity);

        void UpdateGraphicOptions(int argbColor, int selectionScaleFactor);

        void RotateViewport(double angle);

        void DrawOpenedCross(List<ValvoNia.Cad.Geometry.Geometry3D.Point3D> points);

        // Other-version member that Jalvavel.Interfaces.Plm's DXF import screen (116: FormImportAutocadManager) reads: the drawing's layers.
        devDept.Eyeshot.LayerKeyedCollection GetLayers();
    }
}
