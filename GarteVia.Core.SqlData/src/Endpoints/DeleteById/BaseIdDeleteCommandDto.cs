using Microsoft.AspNetCore.Mvc;

using GarteVia.Core.SqlData.Dto;

using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace GarteVia.Core.SqlData.Endpoints.DeleteById;

/// <summary>
/// Базовый DTO-запрос на удаление данных по ИД.
/// </summary>
/// <param name="Id">ИД.</param>
public abstract record BaseIdDeleteCommandDto(
    [property: FromRoute(Name = "id")]
    [property: Required]
    [property: Description("ID")]
    int Id) : IIdDeleteCommand
{
    /// <summary>
    /// Конструктор для связывания параметров.
    /// </summary>
    public BaseIdDeleteCommandDto() : this(0)
    {
    }
}
