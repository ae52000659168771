/*
 * Holds the fields sent when saving a storage: name, company, an optional maximum length and
 * optional location entries, through the ISaveIdData and IStorageShared contracts.
 */
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.Locations.Dto;
using NormeLin.Storages;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace NormeLin.HttpServices.Storages.Dto;

public record DataStorageDto(string Name, int CompanyId, double? MaxLength, IEnumerable<SaveIdDto<DataLocationDto>>? Locations) : ISaveIdData, IStorageShared
{
    /// <summary>
    /// Redeclaring each property attaches attributes, and each initializer reads the matching
    /// primary constructor parameter, so positional values still arrive.
    /// </summary>
    [Description("Name"), Required]
    public string Name { get; set; } = Name;
    [Description("Company Id")]
    public int CompanyId { get; set; } = CompanyId;
    [Description("Max Length"), DefaultValue(0d)]
    public double? MaxLength { get; set; } = MaxLength;
    [Description("Locations")]
    public IEnumerable<SaveIdDto<DataLocationDto>>? Locations { get; set; } = Locations;

    public DataStorageDto() : this(string.Empty, -1, 0d, null)
    {
    }
}
