using System.Diagnostics;
using System.Text.Json.Serialization;

namespace Jalvavel.Cad.Cam3D.BaseData;

/// <summary>
/// Represents a customer address.
/// </summary>
[DebuggerDisplay("ID={this.Id} | Label={this.Label}")]
[JsonConverter(typeof(Cam3DItemJsonConverter<Address>))]
public partial class Address : Cam3DItem, ICloneable
{
  /// <summary>
  /// A short label to show.
  /// </summary>
  public string Label { get; set; }

  /// <summary>
  /// Gets or sets the description.
  /// </summary>
  /// <value>
  /// The description.
  /// </value>
  public string Description { get; set; }


  /// <summary>
  /// The address line 1.
  /// </summary>
  public string Address1 { get; set; }

  /// <summary>
  /// The address line 2.
  /// </summary>
  public string Address2 { get; set; }

  /// <summary>
  /// The City.
  /// </summary>
  public string City { get; set; }

  /// <summary>
  /// The United States State.
  /// </summary>
  public string State { get; set; }

  /// <summary>
  /// The ZIP Code.
  /// </summary>
  public string ZipCode { get; set; }

  /// <summary>
  /// The Country.
  /// </summary>
  public string Country { get; set; }

  /// <summary>
  /// The contact information.
  /// </summary>
  public string Contact { get; set; }

  /// <summary>
  /// Initializes a new instance of the <see cref="Address"/> class.
  /// </summary>
  public Address() : this(string.Empty) { }

  /// <summary>
  /// Initializes a new instance of the <see cref="Address"/> class with the given label.
  /// </summary>
  public Address(string label)
  {
    Label = label;
  }

  /// <summary>
  /// Copies the text fields only; Id and any links from the base item are not carried into the
  /// copy.
  /// </summary>
  public object Clone()
  {
    return new Address
    {
      Label = Label,
      Description = Description,
      Address1 = Address1,
      Address2 = Address2,
      City = City,
      State = State,
      Country = Country,
      ZipCode = ZipCode,
      Contact = Contact
    };
  }

  /// <summary>
  /// Check if this instance and other are equals.
  /// </summary>
  /// <param name="other">The <see cref="ICam3DItem"/> to compare.</param>
  /// <returns><c>true</c> if equals, <c>false</c> otherwise.</returns>
  public override bool Equals(ICam3DItem? other)
  {
    // Only Label ignores case; every other field must match exactly, and a null field equals only
    // another null.
    if (other is Address m &&
      Label.Equals(m.Label, StringComparison.OrdinalIgnoreCase) &&
      Description == m.Description &&
      Address1 == m.Address1 &&
      Address2 == m.Address2 &&
      City == m.City &&
      State == m.State &&
      Country == m.Country &&
      ZipCode == m.ZipCode &&
      Contact == m.Contact)
    {
      return true;
    }

    return false;
  }

  /// <summary>
  /// Returns an empty list when this address belongs to no Cam3D, so callers never receive null
  /// here.
  /// </summary>
  public List<Customer>? GetCustomers()
  {
    var customers = Cam3D?.BaseData.Customers.Where(m => m.AddressId == Id)
      .ToList();

    return customers ?? [];
  }

  /// <summary>
  /// Projects are matched by AddressId; without a Cam3D the result is an empty list.
  /// </summary>
  public List<ProjectStructure.Project>? GetProjects()
  {
    var projects = Cam3D?.ProjectStructure.Projects.Where(m => m.AddressId == Id)
      .ToList();

    return projects ?? [];
  }
}
