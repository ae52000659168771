/*
 * Request body for updating several records by id in one call, each item pairing an id with its
 * data; the parameterless constructor chains in an empty list, so an instance made without
 * arguments holds an empty, non-null List.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using GarteVia.Core.Endpoints;
using GarteVia.Core.Messaging;
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.SqlData.Dto;

namespace GarteVia.Core.SqlData.Endpoints.UpdateByIds;

public abstract record BaseIdsUpdateCommandDto<TResponseDto, TDataDto>(
    IEnumerable<UpdateIdDto<TDataDto>> List) : IIdsUpdateCommand<TResponseDto, TDataDto>
    where TDataDto : class, IUpdateIdData, new()
{
    public BaseIdsUpdateCommandDto():this(new List<UpdateIdDto<TDataDto>>())
    {
    }
    [Description("Data to update")]
    [Required]
    public IEnumerable<UpdateIdDto<TDataDto>> List { get; set; } = List;
}
