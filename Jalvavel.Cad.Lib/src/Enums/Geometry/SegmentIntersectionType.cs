namespace Jalvavel.Cad.Lib.Enums.Geometry
{
  /// <summary>
  /// Represents the status indicating the nature of the intersection
  /// between two line segments in a geometric or computational context.
  /// </summary>
  public enum SegmentIntersectionType
  {
    /// <summary>
    /// Represents a state where two line segments are coincident,
    /// meaning they overlap partially or fully along their lengths.
    /// </summary>
    Coincide,

    /// <summary>
    /// Represents a state where two line segments do not intersect at all,
    /// indicating they are entirely independent and have no points in common.
    /// </summary>
    Disjoint,

    /// <summary>
    /// Represents a state where two line segments are parallel, meaning they lie
    /// on coplanar lines that do not intersect, and they maintain a constant
    /// distance between them.
    /// </summary>
    Parallel,

    /// <summary>
    /// Represents a state where two line segments intersect at exactly one point.
    /// </summary>
    UniquePoint
  }
}
