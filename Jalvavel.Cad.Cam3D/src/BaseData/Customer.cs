using Jalvavel.Cad.Cam3D.ProjectStructure;
using System.Diagnostics;
using System.Text.Json.Serialization;

namespace Jalvavel.Cad.Cam3D.BaseData;

/// <summary>
/// Represents the data of each customer.
/// </summary>
[DebuggerDisplay("ID={this.Id} | Name={this.Name}")]
[JsonConverter(typeof(Cam3DItemJsonConverter<Customer>))]
public partial class Customer : Cam3DItem, ICloneable
{
  /// <summary>
  /// Gets or sets the Customer name.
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
  /// Gets or sets the address id.
  /// </summary>
  /// <value>
  /// The address id.
  /// </value>
  public int? AddressId { get; set; }

  /// <summary>
  /// Initializes a new instance of the <see cref="Customer"/> class.
  /// </summary>
  public Customer() : this(string.Empty) { }

  /// <summary>
  /// Initializes a new instance of the <see cref="Customer"/> class with the given name.
  /// </summary>
  public Customer(string name)
  {
    Name = name;
  }

  /// <summary>
  /// Copies Name and Description only; AddressId is not carried over, so the clone has no address
  /// link.
  /// </summary>
  public object Clone()
  {
    return new Customer()
    {
      Name = Name,
      Description = Description
    };
  }

  /// <summary>
  /// Check if this instance and other are equals.
  /// </summary>
  /// <param name="other">The <see cref="ICam3DItem"/> to compare.</param>
  /// <returns><c>true</c> if equals, <c>false</c> otherwise.</returns>
  public override bool Equals(ICam3DItem? other)
  {
    // AddressId is ignored here: two customers with the same name, ignoring case, and the same
    // description are equal even at different addresses.
    if (other is Customer m)
    {
      if (Name.Equals(m.Name, StringComparison.OrdinalIgnoreCase) && Description == m.Description)
      {
        return true;
      }
    }

    return false;
  }

  public Address? GetAddress()
  {
    // Returns null when this customer belongs to no Cam3D, and whatever GetById gives for a null
    // AddressId.
    return Cam3D?.BaseData.Addresses.GetById(AddressId);
  }

  public List<ProjectStructure.Project>? GetProjects()
  {
    // Projects are matched by CustomerId; without a Cam3D the result is an empty list.
    var projects = Cam3D?.ProjectStructure.Projects.Where(p => p.CustomerId == Id)
      .ToList();

    return projects ?? [];
  }
}
