/*
 * Holds one address type with its audit dates and user ids. Each positional parameter is
 * redeclared as a settable property seeded from it, so instances stay mutable and each property
 * carries a Description label.
 */
using System.ComponentModel;

namespace NormeLin.HttpServices.AddressTypes.Dto;

public record AddressTypeDto(int Id, string Name, DateTime CreationDate, DateTime ModificationDate,
                             int CreationUserId, int ModificationUserId)
{
  [Description("ID")]
  public int Id { get; set; } = Id;

  [Description("Name")]
  public string Name { get; set; } = Name;

  [Description("Creation date")]
  public DateTime CreationDate { get; set; } = CreationDate;

  [Description("Modification date")]
  public DateTime ModificationDate { get; set; } = ModificationDate;

  [Description("Id of creation user")]
  public int CreationUserId { get; set; } = CreationUserId;

  [Description("Id of modification user")]
  public int ModificationUserId { get; set; } = ModificationUserId;

  /// <summary>
  /// Defaults: Id 0, an empty name, both dates set to local now, and both user ids -1.
  /// </summary>
  public AddressTypeDto() : this(0, String.Empty, DateTime.Now, DateTime.Now, -1, -1) { }
}
