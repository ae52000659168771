/*
 * Builds an update command. The id and DataSupplierDto go to BaseIdUpdateCommandDto, and
 * CompanyIdForLists, read from the query string, limits which company links in the data the update
 * touches.
 */
using System.ComponentModel;

using Microsoft.AspNetCore.Mvc;

using GarteVia.Core.SqlData.Endpoints.UpdateById;
using NormeLin.HttpServices.Suppliers.Dto;

namespace NormeLin.HttpServices.Suppliers.Endpoints.Update;

public record UpdateSupplierCommandDto : BaseIdUpdateCommandDto<SupplierDto, DataSupplierDto>
{
    public UpdateSupplierCommandDto(int Id, DataSupplierDto Data, int? CompanyIdForLists) : base(Id, Data)
    {
        // The base constructor takes only the id and data, so this extra value is set here.
        this.CompanyIdForLists = CompanyIdForLists;
    }

    /// <summary>
    /// Uses an empty DataSupplierDto rather than null, and sets no company filter.
    /// </summary>
    public UpdateSupplierCommandDto() : this(0, new(), default)
    {
    }

    [FromQuery(Name = "companyIdForLists")]
    [Description("Indicates if CompanyIds in DataSupplierDto are filtered by a company. If so, existing supplier company of a different company will be ignored during the update. Use null to update for all companies (as if connected at headquarter).")]
    public int? CompanyIdForLists { get; set; }
}
