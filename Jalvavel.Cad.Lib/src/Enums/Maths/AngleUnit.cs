namespace Jalvavel.Cad.Lib.Enums.Maths
{
  /// <summary>
  /// Defines the units used to measure angles.
  /// </summary>
  public enum AngleUnit
  {
    /// <summary>
    /// Represents the unit of angular measurement in degrees.
    /// One degree is equivalent to 1/360th of a full circle rotation.
    /// </summary>
    Degrees,

    /// <summary>
    /// Represents the unit of angular measurement in radians.
    /// One radian is defined as the angle subtended
    /// at the center of a circle by an arc equal in length to the radius of the circle.
    /// It is the standard unit for angular measurement in many mathematical
    /// and scientific calculations.
    /// </summary>
    Radians
  }
}
