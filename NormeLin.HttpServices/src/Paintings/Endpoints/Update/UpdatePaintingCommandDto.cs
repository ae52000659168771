using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.UpdateById;
using NormeLin.HttpServices.Paintings.Dto;
using System.ComponentModel;

namespace NormeLin.HttpServices.Paintings.Endpoints.Update;

/// <summary>
/// Dto for updating a Painting and its ToolingIds
/// </summary>
/// <param name="Id">Id of the item to update</param>
/// <param name="Data">New data</param>
public record UpdatePaintingCommandDto(int Id, DataPaintingDto Data, int? CompanyIdForLists = null) : BaseIdUpdateCommandDto<PaintingDto, DataPaintingDto>(Id, Data)
{
    /// <summary>
    /// Indicates if ToolingIds in DataPaintingDto are filtered by a company. If so, existing toolings of a different company will be ignored during the update. Use null to update for all companies (as if connected at headquarter).
    /// </summary>
    [FromQuery(Name = "companyIdForLists")]
    [Description("Indicates if ToolingIds in DataPaintingDto are filtered by a company. If so, existing toolings of a different company will be ignored during the update. Use null to update for all companies (as if connected at headquarter).")]
    public int? CompanyIdForLists { get; set; } = CompanyIdForLists;

    /// <summary>
    /// Parameterless constructor gives a blank instance with Id 0 and an empty DataPaintingDto,
    /// leaving CompanyIdForLists null, so every company's toolings are considered unless the query
    /// string sets it. Values bound from the request replace these defaults through the settable
    /// properties.
    /// </summary>
    public UpdatePaintingCommandDto() : this(0, new DataPaintingDto()) { }
}
