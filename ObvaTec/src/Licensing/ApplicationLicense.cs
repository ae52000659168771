using System.Diagnostics;

using ObvaTec.Enums;

namespace ObvaTec.Licensing;

/// <summary>
/// Represents a static, code-defined license definition for the application.
/// Not serializable — used as in-memory reference data.
/// </summary>
[DebuggerDisplay("Id={this.Id} | Name={this.Name} Value={this.Value} Category={this.Category}")]
public class ApplicationLicense
{
    /// <summary>
    /// License name.
    /// </summary>
    public string Name { get; init; }

    /// <summary>
    /// Optional description of the license.
    /// </summary>
    public string Description { get; init; }

    /// <summary>
    /// Fixed numeric constant for this license.
    /// </summary>
    public LicenseValue Value { get; init; }

    /// <summary>
    /// Logical grouping category.
    /// </summary>
    public LicenseCategory Category { get; init; }

    /// <summary>
    /// If true, the license definition is deprecated and should no longer be offered.
    /// </summary>
    public bool IsObsolete { get; init; }

    /// <summary>
    /// Optional custom ID override. If this integer has a value, this licence value is replaced by the value of this property.
    /// </summary>
    public int? CustomId { get; init; }

    /// <summary>
    /// The identifying license on the license server.
    /// </summary>
    public LicenseInfo? LicenseInfo { get; private set; }

    /// <summary>
    /// With CustomId set to 7, Id is 7 whatever Value holds; lookups by id and the 0 to 100 range
    /// in ApplicationLicenses use this Id.
    /// </summary>
    public int Id => this.CustomId ?? (int)this.Value;

    public ApplicationLicense()
    {
        this.Value = LicenseValue.Unkown;
        this.Name = string.Empty;
        this.Description = string.Empty;
        this.Category = LicenseCategory.None;
        this.IsObsolete = false;
        this.LicenseInfo = null;
    }

    /// <summary>
    /// Internal so only the catalogue in this library changes server state after construction,
    /// despite the init-only look of the property.
    /// </summary>
    internal void SetLicenseInfo(LicenseInfo licenseInfo)
    {
        this.LicenseInfo = licenseInfo;
    }
}
