/*
 * Carries a supplier's data over HTTP as a record whose properties are redeclared with public
 * setters, so they stay mutable and each starts from the matching constructor parameter. Each
 * property has a Description label, and the three related lists are left out of JSON output while
 * null, so they appear only when filled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.Json.Serialization;
using NormeLin.HttpServices.Contacts.Dto;
using NormeLin.HttpServices.Units.Dto;

namespace NormeLin.HttpServices.Suppliers.Dto;

public record SupplierDto(int Id, string Name, string Description, string Comment1,
    string Comment2, string ExternalReference, UnitSystemDto UnitSystem,
    string Code, DateTime CreationDate, DateTime ModificationDate,
    int CreationUserId, int ModificationUserId,
    List<SupplierAddressDto>? Addresses, List<ContactDto>? Contacts,
    List<SupplierCompanyDto>? Companies)
{
    /// <summary>
    /// Redeclaring the positional property with get and set replaces the init-only one the record
    /// would generate, so the value can change after construction.
    /// </summary>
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
    [Description("Subcontractor's automatic feedback enabled or not")]
    public string ExternalReference { get; set; } = ExternalReference;
    [Description("Unit (Metric / Imperial)")]
    public UnitSystemDto UnitSystem { get; set; } = UnitSystem;
    [Description("Code")]
    public string Code { get; set; } = Code;
    [Description("Creation date")]
    public DateTime CreationDate { get; set; } = CreationDate;
    [Description("Modification date")]
    public DateTime ModificationDate { get; set; } = ModificationDate;
    [Description("Id of creation user")]
    public int CreationUserId { get; set; } = CreationUserId;
    [Description("Id of modification user")]
    public int ModificationUserId { get; set; } = ModificationUserId;
    [Description("List of addresses related to supplier (when expanded)")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public List<SupplierAddressDto>? Addresses { get; set; } = Addresses;
    [Description("List of contacts related to supplier (when expanded)")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public List<ContactDto>? Contacts { get; set; } = Contacts;
    [Description("List of companies related to supplier (when expanded)")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public List<SupplierCompanyDto>? Companies { get; set; } = Companies;

    /// <summary>
    /// Sets defaults for callers that fill the object step by step: -1 for both user ids, the local
    /// current time for both dates, Metric units, and null for the three lists so they are omitted
    /// when serialized.
    /// </summary>
    public SupplierDto()
        : this(0, string.Empty, string.Empty, string.Empty, string.Empty,
              string.Empty, UnitSystemDto.Metric, null!, DateTime.Now, DateTime.Now,
              -1, -1, null!, null!, null!) { }
}
