/*
 * A get-by-id query built on BaseGetByIdQueryDto and typed on UnitDto; the parameterless
 * constructor uses Id 0.
 */
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices.Units.Dto;

namespace NormeLin.HttpServices.Units.Endpoints.GetById;

public sealed record GetUnitByIdQueryDto(int Id) : BaseGetByIdQueryDto<UnitDto>(Id)
{
    public GetUnitByIdQueryDto() : this(0) { }
}
