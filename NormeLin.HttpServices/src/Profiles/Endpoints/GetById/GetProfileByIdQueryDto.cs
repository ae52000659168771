/*
 * Query for one profile by id, with optional additional properties read from the query string; Id
 * goes to the shared get-by-id base.
 */
using System.ComponentModel;
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices.Profiles.Dto;

namespace NormeLin.HttpServices.Profiles.Endpoints.GetById;

public sealed record GetProfileByIdQueryDto(
  int Id,
  [property: FromQuery(Name="additionalProperties")]
  [property:Description("Additional properties")]
  ProfileAdditionalPropertiesDto? AdditionalProperties) : BaseGetByIdQueryDto<ProfileDto>(Id)
{
  /// <summary>
  /// The parameterless constructor sets Id to 0 and AdditionalProperties to null.
  /// </summary>
  public GetProfileByIdQueryDto() : this(default, default) {}
}
