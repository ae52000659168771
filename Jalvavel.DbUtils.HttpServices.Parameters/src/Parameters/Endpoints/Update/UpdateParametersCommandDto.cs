/*
 * Commands a batch update of global parameters and of per-company parameters grouped by company
 * id, answered with a parameter collection.
 */
using GarteVia.Core.Messaging;
using Jalvavel.DbUtils.HttpServices.Parameters.Dto;
using System.ComponentModel;

namespace Jalvavel.DbUtils.HttpServices.Parameters.Endpoints.Update;

public record UpdateParametersCommandDto(
    [property : Description("List of global parameters to update")] List<UpdateParameterDto> Global,
    [property: Description("List of companies parameters to update (key is company id)")] Dictionary<int, List<UpdateParameterDto>> Companies)
    : ICommand<ParameterCollectionDto>
{
    /// <summary>
    /// The parameterless form starts both with empty collections, so neither the list nor the
    /// dictionary is null.
    /// </summary>
    public UpdateParametersCommandDto() : this([], []) {}
}
