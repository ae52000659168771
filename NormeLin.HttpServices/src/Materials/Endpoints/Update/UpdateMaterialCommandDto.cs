using GarteVia.Core.SqlData.Endpoints.UpdateById;
using NormeLin.HttpServices.Materials.Dto;

namespace NormeLin.HttpServices.Materials.Endpoints.Update;

public record UpdateMaterialCommandDto(int Id, DataMaterialDto Data) : BaseIdUpdateCommandDto<MaterialDto, DataMaterialDto>(Id, Data)
{
    /// <summary>
    /// Sets Id to 0 and gives Data a new empty DataMaterialDto instead of null.
    /// </summary>
    public UpdateMaterialCommandDto() : this(default, new())
    {
    }
}
