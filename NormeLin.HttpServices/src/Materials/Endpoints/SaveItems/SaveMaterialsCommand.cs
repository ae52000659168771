/*
 * Defines the save-materials command carrying a list of id-wrapped material data, and its response
 * listing the added or updated materials.
 */
using System.ComponentModel;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.Materials.Dto;

namespace NormeLin.HttpServices.Materials.Endpoints.SaveItems;

public sealed record SaveMaterialsCommandDto(
        IEnumerable<SaveIdDto<DataMaterialDto>> MaterialList
    )
    : 
        ICommand<SaveMaterialsResponseDto>
{
    /// <summary>
    /// Because it is required and neither constructor sets required members, every construction
    /// must also set MaterialList in an object initializer.
    /// </summary>
    [Description("Material list")]
    public required IEnumerable<SaveIdDto<DataMaterialDto>> MaterialList { get; set; } = MaterialList;

    /// <summary>
    /// Passes null for the list, which the required initializer must then replace.
    /// </summary>
    public SaveMaterialsCommandDto()
        : this(MaterialList: default)
    {
    }
}

public record SaveMaterialsResponseDto(
        [property: Description("Added or Updated materials.")]
        IEnumerable<MaterialDto> MaterialList
    )
{
    /// <summary>
    /// Leaves MaterialList null.
    /// </summary>
    public SaveMaterialsResponseDto()
        : this(MaterialList: default)
    {
    }
}
