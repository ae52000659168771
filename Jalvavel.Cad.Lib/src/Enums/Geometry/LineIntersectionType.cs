namespace Jalvavel.Cad.Lib.Enums.Geometry
{
  /// <summary>
  /// Represents the status of an intersection result when performing
  /// collision detection on lines or curves.
  /// </summary>
  public enum LineIntersectionType
  {
    /// <summary>
    /// Represents the state where two lines are coincident, meaning they overlap
    /// along their entire length.
    /// </summary>
    Coincide,

    /// <summary>
    /// Represents the state where two lines are parallel, meaning they maintain a
    /// constant distance between them and do not intersect.
    /// </summary>
    Parallel,

    /// <summary>
    /// Represents the state where a line intersects another at exactly one point.
    /// </summary>
    UniquePoint,

    /// <summary>
    /// Represents a state where two lines do not intersect, indicating no points
    /// of intersection exist between them. This classification is often used
    /// to signify that two line segments are parallel, non-overlapping,
    /// or geometrically independent.
    /// </summary>
    Disjoint
  }
}
