namespace Jalvavel.Cad.Lib.Enums.Geometry
{
  /// <summary>
  /// Represents the status of an intersection result when performing
  /// collision detection on lines or curves.
  /// </summary>
  public enum CircleIntersectionType
  {
    /// <summary>
    /// Represents the state where two circles do not share the same plane.
    /// Indicates a lack of intersection due to geometrical configuration.
    /// </summary>
    NotOnSamePlane,

    /// <summary>
    /// Represents a state where two circles do not intersect, indicating no
    /// points of intersection exist between them.
    /// </summary>
    Disjoint,

    /// <summary>
    /// Represents a state where two circles intersect at precisely one point.
    /// </summary>
    UniquePoint,

    /// <summary>
    /// Represents a state where two circles intersect at exactly two points.
    /// </summary>
    TwoPoints,

    /// <summary>
    /// Represents a state where the two circles are mathematically equal, meaning they
    /// are congruent and fully overlap at all points.
    /// </summary>
    Equals
  }
}
