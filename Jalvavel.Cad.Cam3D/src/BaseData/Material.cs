using System.Diagnostics;
using System.Text.Json.Serialization;

namespace Jalvavel.Cad.Cam3D.BaseData;

/// <summary>
/// Represents a material
/// </summary>
[DebuggerDisplay("ID={this.Id} | Name={this.Name}, Density={this.Density}")]
[JsonConverter(typeof(Cam3DItemJsonConverter<Material>))]
public partial class Material : Cam3DItem, ICloneable
{
  /// <summary>
  /// Gets or sets the material name.
  /// </summary>
  /// <value>
  /// The name.
  /// </value>
  public string Name { get; set; }

  /// <summary>
  /// Gets or sets the description.
  /// </summary>
  /// <value>
  /// The description.
  /// </value>
  public string Description { get; set; }

  /// <summary>
  /// Gets or sets the density.
  /// </summary>
  /// <value>
  /// The density.
  /// </value>
  public double Density { get; set; }

  /// <summary>
  /// Gets or sets the material type unique identifier.
  /// </summary>
  /// <value>
  /// The material type unique identifier.
  /// </value>
  public int? MaterialTypeId { get; set; }

  /// <summary>
  /// Determines whether this instance is valid.
  /// </summary>
  /// <value>
  /// <c>true</c> if this instance is valid; otherwise, <c>false</c>.
  /// </value>
  public bool IsValid => !string.IsNullOrEmpty(Name) && Density > 0;

  /// <summary>
  /// Initializes a new instance of the <see cref="Material"/> class.
  /// </summary>
  /// <remarks>
  /// The initialized material has the following properties: 
  /// <list type="bullet">
  ///   <item>
  ///     <term>Name</term>
  ///     <description>Empty string</description>
  ///   </item>
  ///   <item>
  ///     <term>Density</term>
  ///     <description>7.85</description>
  ///   </item>
  /// </list>
  /// </remarks>
  public Material() : this(string.Empty, 7.85) { }

  /// <summary>
  /// Initializes a new instance of the <see cref="Material"/> class with the given name and density.
  /// </summary>
  public Material(string name, double density)
  {
    Name = name;
    Density = density;
  }

  /// <summary>
  /// MaterialTypeId is not copied, so the clone has no material type link.
  /// </summary>
  public object Clone()
  {
    return new Material()
    {
      Name = Name,
      Density = Density,
      Description = Description
    };
  }

  /// <summary>
  /// Check if this instance and other are equals.
  /// </summary>
  /// <param name="other">The <see cref="ICam3DItem"/> to compare.</param>
  /// <returns><c>true</c> If Name, Density and Description are equals, otherwise returns<c>false</c>.</returns>
  public override bool Equals(ICam3DItem? other)
  {
    // MaterialTypeId is not compared. Names ignore case, Description must match exactly, and
    // densities count as equal within 0.000001, so 7.85 and 7.8500004 match.
    if (other is Material m && Name.Equals(m.Name, StringComparison.OrdinalIgnoreCase) &&
      Description == m.Description && Math.Abs(Density - m.Density) < 0.000001)
    {
      return true;
    }

    return false;
  }

  /// <summary>
  /// Gets the <see cref="MaterialType"/> associated with this instance.
  /// </summary>
  public MaterialType? GetMaterialType()
  {
    // Returns null when this material belongs to no Cam3D; a null MaterialTypeId is passed to
    // GetById as is.
    return Cam3D?.BaseData.MaterialTypes.GetById(MaterialTypeId);
  }
}
