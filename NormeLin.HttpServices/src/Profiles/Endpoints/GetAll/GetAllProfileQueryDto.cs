/*
 * Query for listing profiles that answers with an ItemsResponseDto of ProfileDto, bound from the
 * query string with an optional category filter and optional additional properties.
 */
using System.ComponentModel;
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.Profiles.Dto;

namespace NormeLin.HttpServices.Profiles.Endpoints.GetAll;

/// <summary>
/// Both parameters are nullable, so leaving either query key out leaves that property null.
/// </summary>
public sealed record GetAllProfileQueryDto(
  [property:FromQuery(Name = "profileCategory")]
  [property:Description("Profile category (used to filter).")]
  ProfileCategoryDto? ProfileCategory,
  [property:FromQuery(Name = "additionalProperties")]
  [property:Description("Additional properties :")]
  ProfileAdditionalPropertiesDto? AdditionalProperties) : IGetItemsQuery<ProfileDto>, IQuery<ItemsResponseDto<ProfileDto>>
{
}
