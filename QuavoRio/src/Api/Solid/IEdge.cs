/*
 * Describes a cloneable edge by read-only start and end points and an edge type.
 */
using System;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.Api.Solid;

/// <summary>
/// Wrapper over Tekla.Structures.Solid.Edge
/// </summary>
public interface IEdge : ICloneable, ITekla
{
    IPoint EndPoint { get;}

    IPoint StartPoint { get;}

    TEdge.EdgeTypeEnum Type { get; }
}
