using System.ComponentModel;
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.Addresses.Dto;
using NormeLin.SupplierAddresses;

namespace NormeLin.HttpServices.Subcontractors.Dto;

/// <inheritdoc cref="ISaveIdData" cref="ISupplierAddressShared"/>
/// have to repeat ISaveIdData due to source generator limitation https://github.com/dotnet/roslyn/issues/54853
public record DataSubcontractorAddressDto(
    [property: Description("Subcontractor address name")]
    string Name = "",
    [property: Description("Subcontractor address description")]
    string? Description = "",
    [property: Description("Address")] SaveIdDto<DataAddressDto>? Address = null)
    : ISaveIdData, ISupplierAddressShared
{
    // ISupplierAddressShared sets these, so they are settable rather than init-only.
    public string Name { get; set; } = Name;
    public string? Description { get; set; } = Description;

    /// <summary>
    /// Parameterless constructor matches the positional defaults: empty Name and Description and no
    /// Address. Description is empty here, not null, although the type allows null.
    /// </summary>
    public DataSubcontractorAddressDto() : this(string.Empty, string.Empty, null)
    {
    }
}
