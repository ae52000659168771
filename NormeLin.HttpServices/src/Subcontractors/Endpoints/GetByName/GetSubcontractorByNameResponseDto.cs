namespace NormeLin.HttpServices.Subcontractors.Endpoints.GetByName;

#pragma warning disable CS1584
#pragma warning disable CS1574
/// <summary>
/// Retrieves the list of subcontractors that match with a short version of their names or parts of them.<br />
/// To remove ambiguous entries, a company id can be provided.
/// </summary>
public record GetSubcontractorByNameResponseDto(int Id, bool IsSupplier, bool SameCompany)
{
  /// <summary>
  /// ID
  /// </summary>
  [System.ComponentModel.Description("ID")]
  public int Id { get; set; } = Id;

  /// <summary>
  /// Indicates if the existing supplier is of type Supplier.
  /// </summary>
  [System.ComponentModel.Description("Indicates if the existing supplier is of type Supplier.")]
  public bool IsSupplier { get; set; } = IsSupplier;

  /// <summary>
  /// Indicates if the existing supplier is available for the requested company. If the requested company is headquarter, this value is always true.
  /// </summary>
  [System.ComponentModel.Description("Indicates if the existing supplier is available for the requested company. If the requested company is headquarter, this value is always true.")]
  public bool SameCompany { get; set; } = SameCompany;

  /// <summary>
  /// A blank response has Id 0 and both flags false. This instance exists only so that
  /// deserializers can create the record and then set its properties.
  /// </summary>
  public GetSubcontractorByNameResponseDto() : this(0, false, false) { }
}
