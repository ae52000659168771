namespace Jalvavel.Cad.Cam3D.Exceptions;

/// <summary>
/// Represents an exception from the Cam3D library.
/// </summary>
public class Cam3DException : ApplicationException
{
  /// <summary>
  /// Initializes a new instance of the <see cref="Cam3DException"/> class.
  /// </summary>
  /// <param name="message">The message.</param>
  public Cam3DException(string message): base(message) { }
}
