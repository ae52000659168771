using GarteVia.Core.SqlData.Endpoints.UpdateById;
using NormeLin.HttpServices.Subcontractors.Dto;

namespace NormeLin.HttpServices.Subcontractors.Endpoints.Update;

#pragma warning disable CS1584
#pragma warning disable CS1574
/// <summary>
/// Update data of an entry on the /obvatec/subcontractors database.
/// </summary>
public record UpdateSubcontractorCommandDto(int Id, DataSubcontractorDto Data, int? CompanyIdForLists)
  : BaseIdUpdateCommandDto<SubcontractorDto, DataSubcontractorDto>(Id, Data)
{
  /// <summary>
  /// Indicates if ToolingIds and CompanyIds in DataSubcontractorDto are filtered by a company. 
  /// If so, existing toolings of a different company will be ignored during the update.
  /// Use null to update for all companies (as if connected at headquarter).
  /// </summary>
  [Microsoft.AspNetCore.Mvc.FromQuery(Name = "companyIdForLists")]
  [System.ComponentModel.Description("Indicates if ToolingIds and CompanyIds in DataSubcontractorDto are filtered by a company. If so, existing toolings of a different company will be ignored during the update. Use null to update for all companies (as if connected at headquarter).")]
  public int? CompanyIdForLists { get; set; } = CompanyIdForLists;

  /// <summary>
  /// Parameterless constructor lets the model binder create the instance before filling it from
  /// route, query and body. Id 0 and a null CompanyIdForLists mean nothing is set yet, and null
  /// here means lists are updated for all companies.
  /// </summary>
  public UpdateSubcontractorCommandDto() : this(0, new(), null) { }
}
