namespace Jalvavel.Cad.Lib.Enums.Maths
{
  /// <summary>
  ///   Represents the sign of a double-precision floating-point
  ///   number or Vector coordinate component.
  /// </summary>
  public enum Sign
  {
    /// <summary>
    ///   Positive number or coordinate.
    /// </summary>
    Positive = 1,

    /// <summary>
    ///   Coordinate equals to zero.
    /// </summary>
    Null = 0,

    /// <summary>
    ///   Negative number or coordinate.
    /// </summary>
    Negative = -1
  }
}
