/*
 * Query returning a profile's image as a byte array, with Id bound from the route value named id.
 */
using System.ComponentModel;
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.Messaging;

namespace NormeLin.HttpServices.Profiles.Endpoints.GetImage;

public sealed record GetProfileImageQueryDto(int Id) : IQuery<byte[]>
{
  [FromRoute(Name = "id")]
  [Description("ID")]
  public required int Id { get; init; } = Id;

  public GetProfileImageQueryDto() : this(default(int)) { }
}
