/*
 * Wraps a DataUnitDto as the payload of a BaseAddCommandDto typed on UnitDto; the parameterless
 * constructor starts from a blank payload.
 */
using GarteVia.Core.SqlData.Endpoints.Add;
using NormeLin.HttpServices.Units.Dto;

namespace NormeLin.HttpServices.Units.Endpoints.Add;

public sealed record AddUnitCommandDto(DataUnitDto Data) : BaseAddCommandDto<UnitDto, DataUnitDto>(Data)
{
    public AddUnitCommandDto() : this(new DataUnitDto()) { }
}
