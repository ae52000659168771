namespace Jalvavel.Cad.Cam3D.Exceptions
{
  /// <summary>
  /// Represents an <see cref="Profile"/> exception from the 3DCAM library.
  /// </summary>
  public class ProfileException : Cam3DException
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ProfileException"/> class.
    /// </summary>
    /// <param name="message">The message.</param>
    public ProfileException(string message) : base(message) { }
  }
}
