// Written for the interface that every modeling object implements and no file held.
using Jalvavel.Cad.Lib.Metadata;

namespace Jalvavel.Cad.Graphics.Modeling
{
    /// <summary>
    /// A 3D modeling object: it tells its kind and carries metadata.
    /// </summary>
    public interface IObject3D
    {
        ModelingType ModelingType { get; }

        Metadata Metadata { get; set; }
    }
}
