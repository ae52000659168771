namespace Jalvavel.Cad.Lib.Enums.Geometry
{
  /// <summary>
  /// Represents the orientation of a curve, indicating whether its traversal
  /// follows a trigonometric (counterclockwise) or clockwise direction.
  /// </summary>
  public enum CurveOrientationType
  {
    /// <summary>
    /// The curve orientation represents the counterclockwise (trigonometric) direction,
    /// which is the positive orientation in a two-dimensional Cartesian coordinate system.
    /// </summary>
    Trigonometric,

    /// <summary>
    /// The curve follows a clockwise direction, commonly used for representing
    /// curves and paths that traverse in a clockwise orientation.
    /// </summary>
    Clockwise
  }
}
