/*
 * Query for one material code by Id, answered with a MaterialCodeDto through the shared base
 * query.
 */
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices.MaterialCodes.Dto;

namespace NormeLin.HttpServices.MaterialCodes.Endpoints.GetById;

/// <summary>
///     Material Code with the Id
/// </summary>
public sealed record GetMaterialCodeByIdQueryDto(int Id) : BaseGetByIdQueryDto<MaterialCodeDto>(Id)
{
    /// <summary>
    /// The parameterless form starts with Id 0.
    /// </summary>
    public GetMaterialCodeByIdQueryDto() : this(0)
    {
    }
}
