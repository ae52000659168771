/*
 * Binds a subcontractor name lookup: the name comes from the route, an optional company id from
 * the query string, and the reply type is GetSubcontractorByNameResponseDto. Though a plain class,
 * it supplies record-style value semantics by hand, with equality, hashing, Clone and Deconstruct
 * all built on the type plus both fields.
 */
using GarteVia.Core.Messaging;

namespace NormeLin.HttpServices.Subcontractors.Endpoints.GetByName;

public sealed class GetSubcontractorByNameQueryDto(string Name, int? CompanyId)
  : IQuery<GetSubcontractorByNameResponseDto>
{
  #region EqualsAndHashCode

  private Type EqualityContract => typeof(GetSubcontractorByNameQueryDto);

  /// <summary>
  /// Name
  /// </summary>
  [Microsoft.AspNetCore.Mvc.FromRoute(Name = "name")]
  [System.ComponentModel.Description("Name")]
  public required string Name { get; set; } = Name;

  /// <summary>
  /// Company id in which search the subcontractor, null for all
  /// </summary>
  [Microsoft.AspNetCore.Mvc.FromQuery(Name = "companyId")]
  [System.ComponentModel.Description("Company id in which search the subcontractor, null for all")]
  public required int? CompanyId { get; set; } = CompanyId;

  /// <summary>
  /// Because Name and CompanyId are required and this constructor does not claim to set them,
  /// callers using it must still assign both in an object initializer.
  /// </summary>
  public GetSubcontractorByNameQueryDto() : this(string.Empty, null) { }

  public static bool operator !=(GetSubcontractorByNameQueryDto? left, GetSubcontractorByNameQueryDto? right)
  {
    return !(left == right);
  }
  public static bool operator ==(GetSubcontractorByNameQueryDto? left, GetSubcontractorByNameQueryDto? right)
  {
    return ReferenceEquals(left, right) || (left is not null && left.Equals(right));
  }
  public override int GetHashCode()
  {
    int hashCode = EqualityComparer<Type>.Default.GetHashCode(EqualityContract);
    // Each step multiplies the running hash before adding the next field, so field order counts; a
    // null Name or CompanyId adds 0.
    hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Name);
    hashCode = (hashCode * -1521134295) + EqualityComparer<int?>.Default.GetHashCode(CompanyId);
    return hashCode;
  }
  public override bool Equals(object? obj)
  {
    return Equals(obj as GetSubcontractorByNameQueryDto);
  }
  public bool Equals(GetSubcontractorByNameQueryDto? other)
  {
    return this is null ? other is null :
                other is not null
                && EqualityContract == other.EqualityContract
                && EqualityComparer<string>.Default.Equals(Name, other.Name)
                && EqualityComparer<int?>.Default.Equals(CompanyId, other.CompanyId);
  }
  public GetSubcontractorByNameQueryDto Clone() => new(this);
  /// <summary>
  /// Marks the copy constructor as setting the required members, which lets Clone call new(this)
  /// without an object initializer.
  /// </summary>
  [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
  private GetSubcontractorByNameQueryDto(GetSubcontractorByNameQueryDto original)
    : this(original.Name, original.CompanyId)
  {
  }

  public void Deconstruct(out string Name, out int? CompanyId)
  {
    Name = this.Name;
    CompanyId = this.CompanyId;
  }
  #endregion
}
