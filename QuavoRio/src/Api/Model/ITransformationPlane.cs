/*
 * Holds two read-only matrices, one toward global and one toward local coordinates.
 */
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.Api.Model;

public interface ITransformationPlane : ITekla
{
    IMatrix TransformationMatrixToGlobal { get; }

    IMatrix TransformationMatrixToLocal { get; }
    
    new string ToString();
}
