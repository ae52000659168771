/*
 * Holds the request for adding a painting. The painting data goes to the base add command. An
 * optional company id is bound from the "companyIdForLists" query key and decides which toolings
 * the add applies to. The property starts with the value of the positional parameter of the same
 * name, so both the constructor and query binding can set it.
 */
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.Add;
using NormeLin.HttpServices.Paintings.Dto;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace NormeLin.HttpServices.Paintings.Endpoints.Add;

/// <summary>
/// Dto to add a Painting and its toolings
/// </summary>
/// <param name="Data"><inheritdoc cref="BaseAddCommandDto{TItemDto, TDataDto}.Data" path="/summary"/></param>
/// <param name="CompanyIdForLists"><inheritdoc cref="CompanyIdForLists"/></param>
public sealed record AddPaintingCommandDto(DataPaintingDto Data, int? CompanyIdForLists = null) : BaseAddCommandDto<PaintingDto, DataPaintingDto>(Data)
{
    ///<inheritdoc cref="CompanyIdForLists" path="/summary"/>
    [FromQuery(Name = "companyIdForLists")]
    [Description("Indicates if ToolingIds in DataPaintingDto are filtered by a company. If so, existing toolings of a different company will be ignored during the update. Use null to update for all companies (as if connected at headquarter).")]
    public int? CompanyIdForLists { get; set; } = CompanyIdForLists;

    /// <summary>
    /// Starts with an empty DataPaintingDto and a null company id, so a binder can create the
    /// record before filling its properties.
    /// </summary>
    public AddPaintingCommandDto() : this(new DataPaintingDto()) { }
}
