/*
 * Represents the request for a blank subcontractor template, typed through ITemplateQuery to
 * DataSubcontractorDto. It holds no data, so every instance of this exact type equals every other
 * and all share one hash code taken from the type alone.
 */
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Subcontractors.Dto;

namespace NormeLin.HttpServices.Subcontractors.Endpoints.GetTemplate;

public sealed class GetSubcontractorTemplateQueryDto
  : ITemplateQuery<DataSubcontractorDto>
{
  public GetSubcontractorTemplateQueryDto()
  {
  }

  #region EqualsAndHashCode

  private Type EqualityContract => typeof(GetSubcontractorTemplateQueryDto);
  /// <summary>
  /// There are no members to print, so it appends nothing and returns false.
  /// </summary>
  private bool PrintMembers(System.Text.StringBuilder builder)
  {
    return false;
  }

  public static bool operator !=(GetSubcontractorTemplateQueryDto? left, GetSubcontractorTemplateQueryDto? right)
  {
    return !(left == right);
  }
  public static bool operator ==(GetSubcontractorTemplateQueryDto? left, GetSubcontractorTemplateQueryDto? right)
  {
    return ReferenceEquals(left, right) || (left is not null && left.Equals(right));
  }
  public override int GetHashCode()
  {
    return EqualityComparer<Type>.Default.GetHashCode(EqualityContract);
  }
  public override bool Equals(object? obj)
  {
    return Equals(obj as GetSubcontractorTemplateQueryDto);
  }
  public bool Equals(GetSubcontractorTemplateQueryDto? other)
  {
    return this is null ? other is null :
                other is not null
                && EqualityContract == other.EqualityContract;
  }
  /// <summary>
  /// Copy constructor for Clone; with no state there is nothing to copy, so the clone is just a
  /// fresh instance equal to the original.
  /// </summary>
  private GetSubcontractorTemplateQueryDto(GetSubcontractorTemplateQueryDto original)
  {
  }

  public GetSubcontractorTemplateQueryDto Clone() => new(this);
  #endregion
}
