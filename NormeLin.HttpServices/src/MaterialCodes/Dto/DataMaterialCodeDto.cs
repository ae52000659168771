using System.ComponentModel;
using NormeLin.MaterialCodes;

namespace NormeLin.HttpServices.MaterialCodes.Dto;

/// <summary>
///     Data Material Code DTO for add/update Material Code
/// </summary>
public record DataMaterialCodeDto : IMaterialCodeShared
{
    /// <summary>
    /// Parameter names are capitalized to match the property names, so the assignments below need
    /// "this." to target the properties.
    /// </summary>
    public DataMaterialCodeDto(int CompanyId, string Name, string Description, MaterialCodeValueDto Code)
    {
        this.CompanyId = CompanyId;
        this.Name = Name;
        this.Description = Description;
        this.Code = Code;
    }

    /// <summary>
    ///     Company ID
    /// </summary>
    [Description("Company ID")]
    public int CompanyId { get; set; }

    /// <summary>
    ///     Material Code Name
    /// </summary>
    [Description("Name")]
    public string Name { get; set; }

    /// <summary>
    ///     Description
    /// </summary>
    [Description("Description")]
    public string Description { get; set; }

    /// <summary>
    ///     Material Code Value
    /// </summary>
    [Description("Code")]
    public MaterialCodeValueDto Code { get; set; }

    /// <summary>
    /// Blank values returned as the template and used when a request omits fields: company 0, empty
    /// strings and MidSteel, never null strings.
    /// </summary>
    public DataMaterialCodeDto() : this(0, "", "", MaterialCodeValueDto.MidSteel)
    {
    }
}
