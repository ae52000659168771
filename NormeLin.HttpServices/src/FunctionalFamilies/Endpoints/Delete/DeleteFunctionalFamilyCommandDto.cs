/*
 * Delete command passing Id to the id-based base; the parameterless constructor uses 0.
 */
using GarteVia.Core.SqlData.Endpoints.DeleteById;

namespace NormeLin.HttpServices.FunctionalFamilies.Endpoints.Delete;

public record DeleteFunctionalFamilyCommandDto(int Id)
	: BaseIdDeleteCommandDto(Id) {

	public DeleteFunctionalFamilyCommandDto() : this(0) { }
}
