/*
 * Carries one link between a subcontractor and a company as a mutable record. Each positional
 * parameter only seeds a settable property of the same name, so a serializer can call the
 * parameterless constructor and then assign the values one by one. The linked company is written
 * to JSON only when it has been loaded.
 */
using NormeLin.HttpServices.Companies.Dto;
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace NormeLin.HttpServices.Subcontractors.Dto;
public record SubcontractorCompanyDto(
    int SubcontractorId,
    int CompanyId,
    DateTime CreationDate,
    DateTime ModificationDate,
    int CreationUserId,
    int ModificationUserId,
    CompanyDto? Company)
{
    /// <summary>
    /// Defaults mark an unset link: -1 for both Ids and both user Ids, the current local time for
    /// both dates, and no company attached.
    /// </summary>
    public SubcontractorCompanyDto() : this(-1, -1, DateTime.Now, DateTime.Now, -1, -1, null) { }

    [Description("Subcontractor Id")]
    public int SubcontractorId { get; set; } = SubcontractorId;

    [Description("Company Id")]
    public int CompanyId { get; set; } = CompanyId;

    [Description("Creation date")]
    public DateTime CreationDate { get; set; } = CreationDate;

    [Description("Modification date")]
    public DateTime ModificationDate { get; set; } = ModificationDate;

    [Description("Creation user Id")]
    public int CreationUserId { get; set; } = CreationUserId;

    [Description("Modification user Id")]
    public int ModificationUserId { get; set; } = ModificationUserId;

    [Description("Company (when expanded)")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public CompanyDto? Company { get; set; } = Company;
}
