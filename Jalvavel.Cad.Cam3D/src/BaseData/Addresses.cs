
namespace Jalvavel.Cad.Cam3D.BaseData;

/// <summary>
/// Represents the <see cref="Address"/> collection.
/// </summary>
public class Addresses : Cam3DItem<Address>
{
  /// <summary>
  /// Initializes a new instance of the <see cref="Addresses"/> class.
  /// </summary>
  public Addresses() { }

  /// <summary>
  /// Returns the <see cref="Address"/> with the specified name.
  /// </summary>
  /// <param name="addressLabel">The Address label..</param>
  /// <returns>
  /// If the specified label exists, returns the <see cref="Address"/>, otherwise returns <c>null</c>.
  /// </returns>
  public Address? GetByName(string addressLabel)
  {
    // Labels are compared after ToUpper, so "Main" finds "MAIN". A null addressLabel yields null
    // on the right and matches no address whose Label is set.
    return this.FirstOrDefault(m => m.Label.ToUpper() == addressLabel?.ToUpper());
  }
}
