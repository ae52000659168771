/*
 * Base for update commands that carries an integer Id bound from the route segment named "id" and
 * a Data payload bound from the request body, where an empty body is rejected.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using GarteVia.Core.Messaging;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace GarteVia.Core.SqlData.Endpoints.UpdateById;

public abstract record BaseIdUpdateCommandDto<TResponseDto,TDataDto>(int Id, TDataDto Data) : IIdUpdateCommand<TResponseDto,TDataDto>
    where TResponseDto: class
    where TDataDto : new()
{    
    [Description("ID")]
    [Required]
    [FromRoute(Name="id")]
    public int Id { get; set; } = Id;    

    [Required]
    [FromBody(EmptyBodyBehavior =EmptyBodyBehavior.Disallow)]
    public TDataDto Data { get; set; } = Data;

    /// <summary>
    /// The new() constraint on TDataDto lets this constructor start with Id 0 and a fresh Data
    /// instance, which the settable properties then let binding overwrite.
    /// </summary>
    public BaseIdUpdateCommandDto() : this(default, new TDataDto()) { }
}
