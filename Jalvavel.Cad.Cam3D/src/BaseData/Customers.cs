namespace Jalvavel.Cad.Cam3D.BaseData;

/// <summary>
/// Represents the <see cref="Customer"/> collection.
/// </summary>
public class Customers : Cam3DItem<Customer>
{
  /// <summary>
  /// Initializes a new instance of the <see cref="Customers"/> class.
  /// </summary>
  public Customers() { }
}
