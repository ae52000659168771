using GarteVia.Core.SqlData.Endpoints.Add;
using NormeLin.HttpServices.MaterialCodes.Dto;

namespace NormeLin.HttpServices.MaterialCodes.Endpoints.Add;

/// <summary>
///     Add Material Code Command
/// </summary>
/// <param name="Data">Material Code Data</param>
public sealed record AddMaterialCodeCommandDto(DataMaterialCodeDto Data)
    : BaseAddCommandDto<MaterialCodeDto, DataMaterialCodeDto>(Data)
{
    /// <summary>
    /// Parameterless constructor for binding and serializers; it starts from the same blank data as
    /// the template, never a null Data.
    /// </summary>
    public AddMaterialCodeCommandDto() : this(new DataMaterialCodeDto())
    {
    }
}
