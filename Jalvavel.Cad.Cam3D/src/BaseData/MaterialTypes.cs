
namespace Jalvavel.Cad.Cam3D.BaseData;

/// <summary>
/// Represents the <see cref="MaterialType"/> collection.
/// </summary>
public class MaterialTypes : Cam3DItem<MaterialType>
{
  /// <summary>
  /// Initializes a new instance of the <see cref="MaterialTypes"/> class.
  /// </summary>
  public MaterialTypes() { }

  /// <summary>
  /// Returns the <see cref="MaterialType"/> with the specified name.
  /// </summary>
  /// <param name="materialTypeName">The MaterialType name.</param>
  /// <returns>
  /// If the specified name exists, returns the <see cref="MaterialType"/>, otherwise returns <c>null</c>.
  /// </returns>
  public MaterialType? GetByName(string materialTypeName)
  {
    // Comparison is by upper-cased name, so lookup ignores case; a null materialTypeName finds no
    // type whose Name is set.
    return this.FirstOrDefault(m => m.Name.ToUpper() == materialTypeName?.ToUpper());
  }
}
