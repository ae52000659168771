/*
 * A delete command that identifies the unit by int Id; the parameterless constructor sets Id to 0.
 */
using GarteVia.Core.SqlData.Endpoints.DeleteById;

namespace NormeLin.HttpServices.Units.Endpoints.Delete;

public record DeleteUnitCommandDto(int Id) : BaseIdDeleteCommandDto(Id)
{
    public DeleteUnitCommandDto() : this(0) { }
}
