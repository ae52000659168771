/*
 * Query with no fields, typed through ITemplateQuery with DataFunctionalFamilyDto, the same data
 * record that the add command carries.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.FunctionalFamilies.Dto;

namespace NormeLin.HttpServices.FunctionalFamilies.Endpoints.GetTemplate;

public sealed record GetFunctionalFamilyTemplateQueryDto
	: ITemplateQuery<DataFunctionalFamilyDto> {

	public GetFunctionalFamilyTemplateQueryDto() { }

}
