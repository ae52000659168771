
namespace Jalvavel.Cad.Cam3D.BaseData;

/// <summary>
/// Represents the <see cref="Material"/> collection.
/// </summary>
public class Materials : Cam3DItem<Material>
{
  /// <summary>
  /// Initializes a new instance of the <see cref="Materials"/> class.
  /// </summary>
  public Materials() { }

  /// <summary>
  /// Returns the <see cref="Material"/> with the specified name.
  /// </summary>
  /// <param name="materialName">The Material name.</param>
  /// <returns>If the specified name exists, returns the <see cref="Material"/>, otherwise returns <c>null</c>.</returns>
  public Material? GetByName(string materialName)
  {
    // Names are compared after ToUpper, so "steel" finds "STEEL". A null materialName matches no
    // material whose Name is set.
    return this.FirstOrDefault(m => m.Name.ToUpper() == materialName?.ToUpper());
  }
}
