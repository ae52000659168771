/*
 * Extends ICadFile with graphics data: a result flag, a unit, untyped lists of entities,
 * materials, layers, blocks, line types and text styles, and GetCadGraphics, whose id defaults to
 * -1.
 */
using System.Collections.Generic;

namespace ValvoNia.Cad {
    public interface ICadGraphicsFile : ICadFile {
        bool GraphicsResult { get; }
        int GraphicsUnit { get; }
        List<object> GraphicsEntities { get; }
        List<object> GraphicsMaterials { get; }
        List<object> GraphicsLayers { get; }
        List<object> GraphicsBlocks { get; }
        List<object> GraphicsLineTypes { get; }
        List<object> GraphicsTextStyles { get; }

        object GetCadGraphics(int id = -1);
    }
}
