/*
 * Represents a query for fetching all companies that carries no data, so any two instances compare
 * equal and equality rests only on the runtime type.
 */
using NormeLin.HttpServices.Companies.Dto;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using System.Text;

namespace NormeLin.HttpServices.Companies.Endpoints.GetAll;

public sealed class GetAllCompanyQueryDto : IGetItemsQuery<CompanyDto>, IQuery<ItemsResponseDto<CompanyDto>>, IEquatable<GetAllCompanyQueryDto>
{
    public GetAllCompanyQueryDto()
    {
    }

    private Type BaseType => typeof (GetAllCompanyQueryDto);

    private bool EqualsCore(StringBuilder builder) => false;

    public static bool operator !=(GetAllCompanyQueryDto left, GetAllCompanyQueryDto right) => !(left == right);

    public static bool operator ==(GetAllCompanyQueryDto left, GetAllCompanyQueryDto right)
    {
      GetAllCompanyQueryDto companyQueryDto = left;
      GetAllCompanyQueryDto other = right;
      if ((object) companyQueryDto == (object) other)
        return true;
      // Reached only when the references differ; a null left gives false, and a null right is
      // turned down inside Equals.
      return (object) left != null && left.Equals(right);
    }

    /// <summary>
    /// Every instance hashes the same type object, so all instances share one hash code, in line
    /// with Equals treating any two as equal.
    /// </summary>
    public override int GetHashCode() => EqualityComparer<Type>.Default.GetHashCode(this.BaseType);

    public override bool Equals(object? obj) => this.Equals(obj as GetAllCompanyQueryDto);

    public bool Equals(GetAllCompanyQueryDto? other)
    {
      GetAllCompanyQueryDto companyQueryDto1 = this;
      GetAllCompanyQueryDto companyQueryDto2 = other;
      // True when both references match; otherwise true for any non-null other, because BaseType
      // is always this same type.
      return !((object) companyQueryDto1 != (object) companyQueryDto2) || (object) other != null && this.BaseType == other.BaseType;
    }

    private GetAllCompanyQueryDto(GetAllCompanyQueryDto original)
    {
    }

    /// <summary>
    /// The copy constructor copies nothing, so Clone returns a new instance that is equal to this
    /// one.
    /// </summary>
    public GetAllCompanyQueryDto Clone() => new GetAllCompanyQueryDto(this);
}
