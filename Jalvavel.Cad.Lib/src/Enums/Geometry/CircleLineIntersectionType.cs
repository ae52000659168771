namespace Jalvavel.Cad.Lib.Enums.Geometry
{
  /// <summary>
  /// Represents the status of an intersection result when performing
  /// collision detection on circles and line segments.
  /// </summary>
  public enum CircleLineIntersectionType
  {
    /// <summary>
    /// Represents the state where a point or line does not lie on
    /// the same plane as the object it is being tested against.
    /// Indicates a lack of intersection due to spatial discrepancy.
    /// </summary>
    NotOnSamePlane,

    /// <summary>
    /// Represents a state where a line does not intersect with a circle,
    /// indicating no points of intersection exist.
    /// </summary>
    Disjoint,

    /// <summary>
    /// Represents a state where a line intersects a circle at exactly one point.
    /// </summary>
    UniquePoint,

    /// <summary>
    /// Represents a state where a line intersects a circle at exactly two points.
    /// </summary>
    TwoPoints
  }
}
