/*
 * Carries the query for fetching one subcontractor by id, adding six optional expand-link and
 * additional-property selectors to the id held by the base query. Each selector is read from its
 * own named query-string key, and a key left out leaves that selector null.
 */
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices.Addresses.Dto;
using NormeLin.HttpServices.Contacts.Dto;
using NormeLin.HttpServices.Subcontractors.Dto;

namespace NormeLin.HttpServices.Subcontractors.Endpoints.GetById;

/// <summary>
/// Retrieves the subcontractor in obvatec.subcontractors identified by the entry id.
/// </summary>
public sealed record GetSubcontractorByIdQueryDto(int Id, SubcontractorExpandLinksDto? SubcontractorExpandLinks, SubcontractorAddressExpandLinksDto? SubcontractorAddressExpandLinks, AddressAdditionalPropertiesDto? AddressAdditionalProperties, ContactAdditionalPropertiesDto? ContactAdditionalProperties, SubcontractorToolingExpandLinksDto? SubcontractorToolingExpandLinks, SubcontractorCompanyExpandLinksDto? SubcontractorCompanyExpandLinks)
  : BaseGetByIdQueryDto<SubcontractorDto>(Id)
{
  /// <summary>
  /// Declaring a property with the same name as the positional parameter stops the record from
  /// generating one, so the binding attribute can sit here while the constructor argument still
  /// seeds the value.
  /// </summary>
  [Microsoft.AspNetCore.Mvc.FromQuery(Name = "subcontractorExpandLinks")]
  public SubcontractorExpandLinksDto? SubcontractorExpandLinks { get; set; } = SubcontractorExpandLinks;

  [Microsoft.AspNetCore.Mvc.FromQuery(Name = "subcontractorAddressExpandLinks")]
  public SubcontractorAddressExpandLinksDto? SubcontractorAddressExpandLinks { get; set; } = SubcontractorAddressExpandLinks;

  [Microsoft.AspNetCore.Mvc.FromQuery(Name = "addressAdditionalProperties")]
  public AddressAdditionalPropertiesDto? AddressAdditionalProperties { get; set; } = AddressAdditionalProperties;

  [Microsoft.AspNetCore.Mvc.FromQuery(Name = "contactAdditionalProperties")]
  public ContactAdditionalPropertiesDto? ContactAdditionalProperties { get; set; } = ContactAdditionalProperties;

  [Microsoft.AspNetCore.Mvc.FromQuery(Name = "subcontractorToolingExpandLinks")]
  public SubcontractorToolingExpandLinksDto? SubcontractorToolingExpandLinks { get; set; } = SubcontractorToolingExpandLinks;

  [Microsoft.AspNetCore.Mvc.FromQuery(Name = "subcontractorCompanyExpandLinks")]
  public SubcontractorCompanyExpandLinksDto? SubcontractorCompanyExpandLinks { get; set; } = SubcontractorCompanyExpandLinks;

  /// <summary>
  /// Parameterless form for binders that create the object first and set properties afterwards; it
  /// starts from id 0 with every selector null.
  /// </summary>
  public GetSubcontractorByIdQueryDto() : this(0, null, null, null, null, null, null) { }
}
