/*
 * Command DTO for adding a supplier. It passes the DataSupplierDto payload to BaseAddCommandDto
 * and adds a company filter, CompanyIdForLists, which is read from the query string. Deconstruct
 * hands back both values together.
 */
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.Add;
using NormeLin.HttpServices.Suppliers.Dto;
using System.ComponentModel;

namespace NormeLin.HttpServices.Suppliers.Endpoints.Add;

/// <summary>
/// Add DTO.
/// </summary>
public sealed record AddSupplierCommandDto : BaseAddCommandDto<SupplierDto, DataSupplierDto>
{
    #region constructor

    /// <inheritdoc/>
    public AddSupplierCommandDto(
        DataSupplierDto Data,
        int? CompanyIdForLists) : base(Data)
    {
        // A null value means the supplier's company list is not filtered by any company.
        this.CompanyIdForLists = CompanyIdForLists;
    }

    /// <inheritdoc/>
    public AddSupplierCommandDto() : this(new DataSupplierDto(), default)
    {
    }

    #endregion

    #region properties

    /// <summary>
    /// The value is bound from the companyIdForLists query parameter rather than from the request
    /// body; when that parameter is absent it stays null.
    /// </summary>
    [Description("Indicates if CompanyIds in DataSupplierDto are filtered by a company. If so, existing supplier company of a different company will be ignored during the update. Use null to update for all companies (as if connected at headquarter).")]
    [FromQuery(Name = "companyIdForLists")]
    public int? CompanyIdForLists { get; set; }

    #endregion

    #region methods

    /// <summary>
    /// Deconstructs the DTO into its data and company filter.
    /// </summary>
    public void Deconstruct(out DataSupplierDto Data, out int? CompanyIdForLists)
    {
        // Data is the payload held by the base record, so a caller can write var (data, companyId)
        // = command.
        Data = this.Data;
        CompanyIdForLists = this.CompanyIdForLists;
    }

    #endregion
}
