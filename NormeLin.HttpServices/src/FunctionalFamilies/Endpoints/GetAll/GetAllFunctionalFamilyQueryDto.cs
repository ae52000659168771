/*
 * Query with no fields or filters that asks for all FunctionalFamilyDto items through
 * IGetItemsQuery.
 */
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.FunctionalFamilies.Dto;

namespace NormeLin.HttpServices.FunctionalFamilies.Endpoints.GetAll;

public sealed record GetAllFunctionalFamilyQueryDto
	: IGetItemsQuery<FunctionalFamilyDto> {
	public GetAllFunctionalFamilyQueryDto() { }
}
