/*
 * An update command that pairs the target Id with a DataUnitDto payload for
 * BaseIdUpdateCommandDto, typed on UnitDto. The parameterless constructor uses Id 0 and a blank
 * payload.
 */
using GarteVia.Core.SqlData.Endpoints.UpdateById;
using NormeLin.HttpServices.Units.Dto;

namespace NormeLin.HttpServices.Units.Endpoints.Update;

public record UpdateUnitCommandDto(int Id, DataUnitDto Data) : BaseIdUpdateCommandDto<UnitDto, DataUnitDto>(Id, Data)
{
    public UpdateUnitCommandDto() : this(0, new DataUnitDto()) { }
}
