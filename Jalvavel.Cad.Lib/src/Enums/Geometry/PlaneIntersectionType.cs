namespace Jalvavel.Cad.Lib.Enums.Geometry
{
  /// <summary>
  /// Represents a status representing the type of
  /// intersection when performing collision detection.
  /// </summary>
  public enum PlaneIntersectionType
  {
    /// <summary>
    /// Represents a state indicating that two geometric entities, such as planes,
    /// are coincident, meaning they are equal.
    /// </summary>
    Coincide,

    /// <summary>
    /// Represents a state where two geometric objects, such as point and a plane,
    /// do not intersect or overlap in space.
    /// </summary>
    Disjoint,

    /// <summary>
    /// Represents a state indicating that two planes intersect along a unique line
    /// in three-dimensional space.
    /// </summary>
    UniqueLine
  }
}
