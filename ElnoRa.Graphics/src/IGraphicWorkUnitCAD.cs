using System;
using Jalvavel.Graphics;
using ValvoNia.Cad;

namespace ElnoRa.Graphics
{
    /// <summary>A work unit that reads a CAD file (GraphicWorkUnitCAD).</summary>
    public interface IGraphicWorkUnitCAD : IGraphicWorkUnit
    {
        ICadGraphicsFile CadFile { get; }

        event EventHandler CadFileRead;

        event EventHandler CadFileLoaded;
    }
}
