using MediatR;

using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;

using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

using Microsoft.AspNetCore.Mvc;

namespace GarteVia.Core.SqlData.Endpoints.Add;

/// <summary>
/// Base record for add commands that wraps one data object taken from the request body.
/// </summary>
public abstract record BaseAddCommandDto<TResponseDto, TDataDto>(
  TDataDto Data) : IAddCommand<TResponseDto, TDataDto>
  where TDataDto : class, new()
{
  /// <summary>
  /// Supplies a new TDataDto so that Data starts non-null, as the endpoint's new() constraint
  /// requires.
  /// </summary>
  public BaseAddCommandDto() : this(new TDataDto())
  {
  }

  [Description("Databb")]
  [Required]
  [FromBody]
  public TDataDto Data { get; set; } = Data;
}
