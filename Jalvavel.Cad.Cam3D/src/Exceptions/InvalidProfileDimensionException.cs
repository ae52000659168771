namespace Jalvavel.Cad.Cam3D.Exceptions
{
  /// <summary>
  /// Thrown when a profile's dimensions do not describe a valid section.
  /// </summary>
  public class InvalidProfileDimensionException : ProfileException
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="InvalidProfileDimensionException"/> class.
    /// </summary>
    public InvalidProfileDimensionException() : base("The profile dimensions are not valid.") { }

    public InvalidProfileDimensionException(string message) : base(message) { }
  }
}
