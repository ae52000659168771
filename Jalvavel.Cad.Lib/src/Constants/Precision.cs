namespace Jalvavel.Cad.Lib.Constants
{
  /// <summary>
  /// Defines constants for precision-related values used
  /// in mathematical and geometric computations.
  /// </summary>
  public static class Precision
  {
    /// <summary>
    /// Represents a small threshold value of 5, often used to define precision
    /// levels in mathematical or geometric computations.
    /// </summary>
    public const double Epsilon0x5 = 5;

    /// <summary>
    /// Represents a small threshold value of 2, often used to define precision
    /// levels in mathematical or geometric computations.
    /// </summary>
    public const double Epsilon0x2 = 2;

    /// <summary>
    /// Represents a small threshold value of 1, often used to define precision
    /// levels in mathematical or geometric computations.
    /// </summary>
    public const double Epsilon0 = 1;

    /// <summary>
    /// Represents a small threshold value of 0.5, often used to define precision
    /// levels in mathematical or geometric computations.
    /// </summary>
    public const double Epsilon1x5 = 0.5;

    /// <summary>
    /// Represents a small threshold value of 0.2, often used to define precision
    /// levels in mathematical or geometric computations.
    /// </summary>
    public const double Epsilon1x2 = 0.2;

    /// <summary>
    /// Represents a small threshold value of 0.1, often used to define precision
    /// levels in mathematical or geometric computations.
    /// </summary>
    public const double Epsilon1 = 0.1;

    /// <summary>
    /// Represents a small threshold value of 0.05, often used to define precision
    /// levels in mathematical or geometric computations.
    /// </summary>
    public const double Epsilon2x5 = 0.05;

    /// <summary>
    /// Represents a small threshold value of 0.02, often used to define precision
    /// levels in mathematical or geometric computations.
    /// </summary>
    public const double Epsilon2x2 = 0.02;

    /// <summary>
    /// Represents a small threshold value of 0.01, often used to define precision
    /// levels in mathematical or geometric computations.
    /// </summary>
    public const double Epsilon2 = 0.01;

    /// <summary>
    /// Represents a small threshold value of 1E-3, often used to validate values within a tolerance
    /// in mathematical, geometric, or computational contexts.
    /// </summary>
    public const double Epsilon3 = 1E-3;

    /// <summary>
    /// Represents a small threshold value of 1E-4, often used to validate values within a tolerance
    /// in mathematical, geometric, or computational contexts.
    /// </summary>
    public const double Epsilon4 = 1E-4;

    /// <summary>
    /// Represents a small threshold value of 1E-5, often used to validate values within a tolerance
    /// in mathematical, geometric, or computational contexts.
    /// </summary>
    public const double Epsilon5 = 1E-5;

    /// <summary>
    /// Represents a small threshold value of 1E-6, often used to validate values within a tolerance
    /// in mathematical, geometric, or computational contexts.
    /// </summary>
    public const double Epsilon6 = 1E-6;

    /// <summary>
    /// Represents a small threshold value of 1E-7, often used to validate values within a tolerance
    /// in mathematical, geometric, or computational contexts.
    /// </summary>
    public const double Epsilon7 = 1E-7;

    /// <summary>
    /// Represents a small threshold value of 1E-8, often used to validate values within a tolerance
    /// in mathematical, geometric, or computational contexts.
    /// </summary>
    public const double Epsilon8 = 1E-8;

    /// <summary>
    /// Represents a small threshold value of 1E-9, often used to validate values within a tolerance
    /// in mathematical, geometric, or computational contexts.
    /// </summary>
    public const double Epsilon9 = 1E-9;

    /// <summary>
    /// Represents a small threshold value of 1E-10, often used to validate values within a tolerance
    /// in mathematical, geometric, or computational contexts.
    /// </summary>
    public const double Epsilon10 = 1E-10;

    /// <summary>
    /// Represents the square root of 2, commonly used for calculations involving
    /// geometric transformations and mathematical computations.
    /// </summary>
    public const double Sqrt2 = 1.4142135623730951;

    /// <summary>
    /// Represents the square root of 3, commonly used for calculations involving
    /// geometric and mathematical operations.
    /// </summary>
    public const double Sqrt3 = 1.7320508075688772;

    /// <summary>
    /// Represents machine epsilon, which is the smallest double-precision floating-point
    /// value that can distinguish two values. Used to gauge numerical precision and potential
    /// floating-point arithmetic tolerances.
    /// </summary>
    public const double MachineEpsilon = 2.220446049250313E-16;

    /// <summary>
    /// Represents the square root of the machine epsilon for double-precision floating-point numbers.
    /// This value is commonly used for computations where extreme precision is required
    /// or to check for small numerical differences.
    /// </summary>
    public const double MachineSqrtEpsilon = 1.490116119385E-8;
  }
}
