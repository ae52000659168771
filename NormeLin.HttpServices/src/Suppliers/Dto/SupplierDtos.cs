/*
 * Records that carry supplier data through the HTTP services. DataSupplierDto holds a supplier's
 * text fields, unit system and code, plus its addresses and contacts wrapped in SaveIdDto and the
 * ids of its companies. Each address is a DataSupplierAddressDto, which holds a name, a
 * description and an optional address. In both records the parameterless constructor chains to the
 * full constructor with empty or default values. Description attributes attach text to each
 * property, and Required marks Name and UnitSystem for DataAnnotations validation.
 */
using GarteVia.Core.SqlData.Dto;
using NormeLin.Addresses;
using NormeLin.Contacts;
using NormeLin.HttpServices.Addresses.Dto;
using NormeLin.HttpServices.Contacts.Dto;
using NormeLin.HttpServices.Units.Dto;
using NormeLin.SupplierAddresses;
using NormeLin.Suppliers;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace NormeLin.HttpServices.Suppliers.Dto;

/// <summary>
/// Shared properties of DataSupplierAddressDto.
/// </summary>
public record DataSupplierAddressDto : ISaveIdData, ISupplierAddressShared
{
    #region constructor

    /// <inheritdoc/>
    public DataSupplierAddressDto(
        string Name = "",
        string Description = "",
        SaveIdDto<DataAddressDto>? Address = null)
    {
        this.Name = Name;
        this.Description = Description;
        // Address may be null, and it stays null when the record is built with the parameterless
        // constructor.
        this.Address = Address;
    }

    /// <inheritdoc />
    public DataSupplierAddressDto() : this(string.Empty, string.Empty, null) { }

    #endregion

    #region properties

    [Description("Supplier address name")]
    public string Name { get; set; }

    [Description("Supplier address description")]
    public string Description { get; set; }

    [Description("Address")]
    public SaveIdDto<DataAddressDto>? Address { get; set; }

    #endregion
}

/// <summary>
/// Shared properties of DataSupplierDto.
/// </summary>
public record DataSupplierDto : ISupplierShared
{
    #region constructor

    /// <inheritdoc/>
    public DataSupplierDto(
        string Name,
        string Description,
        string Comment1,
        string Comment2,
        string ExternalReference,
        UnitSystemDto UnitSystem,
        string Code,
        IEnumerable<SaveIdDto<DataSupplierAddressDto>> Addresses,
        IEnumerable<SaveIdDto<DataContactDto>> Contacts,
        IEnumerable<int> CompanyIds)
    {
        this.Name = Name;
        this.Description = Description;
        this.Comment1 = Comment1;
        this.Comment2 = Comment2;
        this.ExternalReference = ExternalReference;
        // The parameterless constructor passes Metric, so a default instance is metric.
        this.UnitSystem = UnitSystem;
        this.Code = Code;
        this.Addresses = Addresses;
        this.Contacts = Contacts;
        // The parameterless constructor passes null for Code, Addresses, Contacts and CompanyIds,
        // so on a default instance these four stay null even though their types are not nullable.
        this.CompanyIds = CompanyIds;
    }

    /// <inheritdoc/>
    public DataSupplierDto() : this(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, UnitSystemDto.Metric, null, null, null, null)
    {
    }

    #endregion

    #region properties

    [Description("Name")]
    [Required]
    public string Name { get; set; }

    [Description("Description")]
    public string Description { get; set; }

    [Description("Comment1")]
    public string Comment1 { get; set; }

    [Description("Comment2")]
    public string Comment2 { get; set; }

    [Description("Subcontractor's automatic feedback enabled or not")]
    public string ExternalReference { get; set; }

    [Description("Unit (Metric / Imperial)")]
    [Required]
    public UnitSystemDto UnitSystem { get; set; }

    [Description("Code")]
    public string Code { get; set; }

    [Description("Supplier addresses")]
    public IEnumerable<SaveIdDto<DataSupplierAddressDto>> Addresses { get; set; }

    [Description("Contacts")]
    public IEnumerable<SaveIdDto<DataContactDto>> Contacts { get; set; }

    [Description("Supplier company Ids")]
    public IEnumerable<int> CompanyIds { get; set; }

    #endregion
}
