/*
 * Generic base query that carries one required integer ID, bound from the route value named id.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.SqlData.Messaging;
using GarteVia.Core.Messaging;

namespace GarteVia.Core.SqlData.Endpoints.GetItemById;

public abstract record BaseGetByIdQueryDto<TResponseDto> (
        [property: FromRoute( Name = "id" )]
        [property: Description ( "ID" )]
        [property: Required]
        int Id )
    : IGetByIdQuery<TResponseDto>
    where TResponseDto : class
{
    /// <summary>
    /// Parameterless constructor chains to Id 0, so the record can be built without arguments.
    /// </summary>
    public BaseGetByIdQueryDto() : this( 0 ) { }
}
