/*
 * Describes a subcontractor for the HTTP layer as a record whose positional parameters only set
 * explicitly declared settable properties, so deserializers and binders can build it empty and
 * fill it in one field at a time. Scalar fields are always serialized. The five expanded members
 * (addresses, contacts, company links, toolings and additional properties) are left out of JSON
 * whenever they are null, so a response carries them only when they were loaded. Record equality
 * compares every property, and the lists are compared by reference, not by their contents.
 */
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.Contacts.Dto;
using NormeLin.HttpServices.Units.Dto;
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace NormeLin.HttpServices.Subcontractors.Dto;
public record SubcontractorDto(
    int Id,
    string Name,
    string Description,
    string Comment1,
    string Comment2,
    int? CompanyId,
    bool DetailedFeedback,
    bool AutomaticFeedback,
    string ExternalReference,
    UnitSystemDto UnitSystem,
    string? Code,
    DateTime CreationDate,
    DateTime ModificationDate,
    int CreationUserId,
    int ModificationUserId,
    List<SubcontractorAddressDto>? Addresses,
    List<ContactDto>? Contacts,
    List<SubcontractorCompanyDto>? Companies,
    List<SubcontractorToolingDto>? Toolings,
    AdditionalPropertiesDto<SubcontractorAdditionalPropertiesDto>? AdditionalProperties)
{
    /// <summary>
    /// Builds a blank subcontractor: Id 0 rather than the -1 used for the user Ids, an empty string
    /// for every non-nullable text field so none starts null, no company, both feedback flags off,
    /// metric units, a null code, the current local time for both dates and no expanded
    /// collections.
    /// </summary>
    public SubcontractorDto() : this(0, string.Empty, string.Empty, string.Empty, string.Empty, null,
        false, false, string.Empty, UnitSystemDto.Metric, null, DateTime.Now, DateTime.Now, -1, -1, null,
        null, null, null, null)
    {
    }

    [Description("ID")]
    public int Id { get; set; } = Id;

    [Description("Name")]
    public string Name { get; set; } = Name;

    [Description("Description")]
    public string Description { get; set; } = Description;

    [Description("Comment1")]
    public string Comment1 { get; set; } = Comment1;

    [Description("Comment2")]
    public string Comment2 { get; set; } = Comment2;

    /// <summary>
    /// Nullable, unlike the other Ids, so a subcontractor can exist without a linked company;
    /// because this property has no ignore attribute, unlike the expanded lists, a null value is
    /// still written to JSON.
    /// </summary>
    [Description("Subcontractor's company Id")]
    public int? CompanyId { get; set; } = CompanyId;

    [Description("Subcontractor's detailed feedback required or not")]
    public bool DetailedFeedback { get; set; } = DetailedFeedback;

    [Description("Subcontractor's automatic feedback enabled or not")]
    public bool AutomaticFeedback { get; set; } = AutomaticFeedback;

    [Description("Subcontractor's automatic feedback enabled or not")]
    public string ExternalReference { get; set; } = ExternalReference;

    [Description("Unit (Metric / Imperial)")]
    public UnitSystemDto UnitSystem { get; set; } = UnitSystem;

    /// <summary>
    /// Code is nullable and defaults to null, while ExternalReference defaults to an empty string.
    /// </summary>
    [Description("Code")]
    public string? Code { get; set; } = Code;

    [Description("Creation date")]
    public DateTime CreationDate { get; set; } = CreationDate;

    [Description("Modification date")]
    public DateTime ModificationDate { get; set; } = ModificationDate;

    [Description("Id of creation user")]
    public int CreationUserId { get; set; } = CreationUserId;

    [Description("Id of modification user")]
    public int ModificationUserId { get; set; } = ModificationUserId;

    [Description("List of addresses related to subcontractor (when expanded)")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public List<SubcontractorAddressDto>? Addresses { get; set; } = Addresses;

    [Description("List of contacts related to subcontractor (when expanded)")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public List<ContactDto>? Contacts { get; set; } = Contacts;

    [Description("List of companies related to subcontractor (when expanded)")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public List<SubcontractorCompanyDto>? Companies { get; set; } = Companies;

    [Description("List of toolings related to subcontractor (when expanded)")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public List<SubcontractorToolingDto>? Toolings { get; set; } = Toolings;

    [Description("Additional properties (when expended)")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public AdditionalPropertiesDto<SubcontractorAdditionalPropertiesDto>? AdditionalProperties { get; set; } = AdditionalProperties;
}
