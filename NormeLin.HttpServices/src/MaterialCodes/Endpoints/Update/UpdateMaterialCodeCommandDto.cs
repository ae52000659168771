using GarteVia.Core.SqlData.Endpoints.UpdateById;
using NormeLin.HttpServices.MaterialCodes.Dto;

namespace NormeLin.HttpServices.MaterialCodes.Endpoints.Update;

/// <summary>
///     Update Material Code identified by the Id
/// </summary>
/// <param name="Id">Id of the Material Code</param>
/// <param name="Data">Data of the Material Code</param>
public record UpdateMaterialCodeCommandDto(int Id, DataMaterialCodeDto Data)
    : BaseIdUpdateCommandDto<MaterialCodeDto, DataMaterialCodeDto>(Id, Data)
{
    /// <summary>
    /// Parameterless constructor lets model binding and serializers create the command; Id 0 and a
    /// blank data record stand in until the request fills them.
    /// </summary>
    public UpdateMaterialCodeCommandDto() : this(0, new DataMaterialCodeDto())
    {
    }
}
