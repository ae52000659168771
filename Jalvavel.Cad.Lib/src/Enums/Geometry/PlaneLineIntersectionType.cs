namespace Jalvavel.Cad.Lib.Enums.Geometry
{
  /// <summary>
  /// Represents a status representing the type of
  /// intersection when performing collision detection.
  /// </summary>
  public enum PlaneLineIntersectionType
  {
    /// <summary>
    /// Represents a state indicating that two geometric entities, such as lines and planes,
    /// are coincident, meaning they are equal.
    /// </summary>
    Coincide,

    /// <summary>
    /// The line does not touch the plane, meaning there no points of intersection, meaning the geometric entities are independent.
    /// </summary>
    Disjoint,

    /// <summary>
    /// It is indicated when every geometric entities, such as lines and Planes,
    /// are intersecting at an unique point.
    /// </summary>
    UniquePoint
  }
}
