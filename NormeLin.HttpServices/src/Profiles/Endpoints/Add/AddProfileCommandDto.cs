/*
 * Carries new profile data for an add command; the parameterless constructor starts from a
 * default-constructed DataProfileDto.
 */
using GarteVia.Core.SqlData.Endpoints.Add;
using NormeLin.HttpServices.Profiles.Dto;

namespace NormeLin.HttpServices.Profiles.Endpoints.Add;

public sealed record AddProfileCommandDto(DataProfileDto Data) : BaseAddCommandDto<ProfileDto, DataProfileDto>(Data)
{
  public AddProfileCommandDto() : this(new DataProfileDto()) { }
}
