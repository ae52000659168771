/*
 * Wraps a DataFunctionalFamilyDto as the add command's payload, typed with FunctionalFamilyDto
 * through the shared add base.
 */
using GarteVia.Core.SqlData.Endpoints.Add;
using NormeLin.HttpServices.FunctionalFamilies.Dto;

namespace NormeLin.HttpServices.FunctionalFamilies.Endpoints.Add;

public sealed record AddFunctionalFamilyCommandDto(DataFunctionalFamilyDto Data)
	: BaseAddCommandDto<FunctionalFamilyDto, DataFunctionalFamilyDto>(Data) {

	/// <summary>
	/// Supplies a blank data record, so Data is not null.
	/// </summary>
	public AddFunctionalFamilyCommandDto() : this(new DataFunctionalFamilyDto()) { }

}
