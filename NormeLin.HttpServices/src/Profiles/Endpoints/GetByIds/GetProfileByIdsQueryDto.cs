/*
 * Query for profiles by a sequence of ids; the parameterless constructor seeds it with one id, 0.
 */
using GarteVia.Core.SqlData.Endpoints.GetItemsByIds;
using NormeLin.HttpServices.Profiles.Dto;

namespace NormeLin.HttpServices.Profiles.Endpoints.GetByIds;

public sealed record GetProfileByIdsQueryDto(IEnumerable<int> Ids) : BaseGetByIdsQueryDto<ProfileDto>(Ids)
{
  public GetProfileByIdsQueryDto() : this(new List<int> { 0 }){}
}
