using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.Contacts.Dto;
using NormeLin.HttpServices.Units.Dto;
using NormeLin.Suppliers;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace NormeLin.HttpServices.Subcontractors.Dto;

/// <summary>
///     Data transfer object for subcontractor data
/// </summary>
/// <param name="Name">Subcontractor's name</param>
/// <param name="Description">Subcontractor's description</param>
/// <param name="Comment1">Subcontractor's first comment</param>
/// <param name="Comment2">Subcontractor's second comment</param>
/// <param name="CompanyId">Subcontractor's company Id</param>
/// <param name="DetailedFeedback">Subcontractor requires detailed feedback?</param>
/// <param name="AutomaticFeedback">Subcontractor's automatic feedback enabled?</param>
/// <param name="ExternalReference">External reference</param>
/// <param name="UnitSystem">Subcontractor's unit system</param>
/// <param name="Code">Subcontractor's code</param>
/// <param name="Addresses">Subcontractor addresses</param>
/// <param name="Contacts">Contacts</param>
/// <param name="ToolingIds">Subcontractor's tooling IDs</param>
/// <param name="CompanyIds">Subcontractor's company IDs</param>
public record DataSubcontractorDto (
        [property: Description("Name"), Required]
        string Name,
        [property: Description("Description")]
        string Description,
        [property: Description("Comment1")]
        string Comment1,
        [property: Description("Comment2")]
        string Comment2,
        [property: Description("Subcontractor's company Id")]
        int? CompanyId,
        [property: Description("Subcontractor's detailed feedback required or not")]
        bool DetailedFeedback,
        [property: Description("Subcontractor's automatic feedback enabled or not")]
        bool AutomaticFeedback,
        [property: Description("Subcontractor's automatic feedback enabled or not")]
        string ExternalReference,
        [property: Description("Unit (Metric / Imperial)"), Required]
        UnitSystemDto UnitSystem,
        [property: Description("Code")]
        string Code,
        [property: Description("Subcontractor addresses")]
        IEnumerable<SaveIdDto<DataSubcontractorAddressDto>> Addresses,
        [property: Description("Contacts")]
        IEnumerable<SaveIdDto<DataContactDto>> Contacts,
        [property: Description("Subcontractor tooling Ids")]
        IEnumerable<int> ToolingIds,
        [property: Description("Subcontractor company Ids")]
        IEnumerable<int> CompanyIds
    ) : ISupplierShared
{
    // ISupplierShared sets these, so they are settable rather than init-only.
    public string Name { get; set; } = Name;
    public string Description { get; set; } = Description;
    public string Comment1 { get; set; } = Comment1;
    public string Comment2 { get; set; } = Comment2;
    public string ExternalReference { get; set; } = ExternalReference;
    public string Code { get; set; } = Code;

    /// <summary>
    /// Parameterless constructor for callers and deserializers that need an empty instance. Strings
    /// start empty rather than null, the feedback flags start false and the unit system starts as
    /// Metric. Code, Addresses, Contacts, ToolingIds and CompanyIds are left null, so code reading
    /// a default-built instance has to handle null collections and a null Code before enumerating
    /// or comparing them. CompanyId is null too, meaning no company is set. Name and UnitSystem
    /// carry Required, yet this constructor fills Name with an empty string, so an instance built
    /// this way only gets a real name when a caller or the deserializer sets one.
    /// </summary>
    public DataSubcontractorDto() : this(string.Empty, string.Empty, string.Empty, string.Empty, null, false, false, string.Empty, UnitSystemDto.Metric, null, null, null, null, null)
    { }
}
