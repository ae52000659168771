/*
 * Describes saving one item: Action decides whether Id and Data must be present, following the
 * rule written in each enum member's Description attribute.
 */
using System.ComponentModel;
using GarteVia.Core.SqlData.Endpoints.UpdateByIds;

namespace GarteVia.Core.SqlData.Dto;

public interface ISaveIdDto<T> where T : ISaveIdData, new()
{
    SaveIdActionDto Action { get; init; }

    int? Id { get; init; }
    T Data { get; init; }
}

public enum SaveIdActionDto
{
    [Description("Add : Id must be null, Data must be set")]
    Add,

    [Description("Update : Id must be set, Data must be set")]
    Update,

    [Description("Keep : Id must be set, Data must be null")]
    Keep
}
