/*
 * Get-by-id query passing Id to the shared base, typed with FunctionalFamilyDto; the parameterless
 * constructor uses 0.
 */
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices.FunctionalFamilies.Dto;

namespace NormeLin.HttpServices.FunctionalFamilies.Endpoints.GetById;

public sealed record GetFunctionalFamilyByIdQueryDto(int Id)
	: BaseGetByIdQueryDto<FunctionalFamilyDto>(Id) {
	public GetFunctionalFamilyByIdQueryDto() : this(0) { }

}
