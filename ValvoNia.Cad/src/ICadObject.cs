/*
 * Cloneable base contract for CAD objects, exposing only their CadFileType.
 */
using System;

namespace ValvoNia.Cad {
    public interface ICadObject : ICloneable {
        CadFileType FileType { get; }
    }
}
