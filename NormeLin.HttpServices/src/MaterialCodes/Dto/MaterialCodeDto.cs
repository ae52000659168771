using System;
using System.ComponentModel;

namespace NormeLin.HttpServices.MaterialCodes.Dto;

/// <summary>
///     Material Code DTO
/// </summary>
public record MaterialCodeDto
{
    /// <summary>
    /// Parameter names match the properties, so each assignment below uses "this." to reach the
    /// property rather than the parameter.
    /// </summary>
    public MaterialCodeDto(int Id, int CompanyId, string Name, string Description, MaterialCodeValueDto Code,
        DateTime CreationDate, DateTime ModificationDate, int CreationUserId, int ModificationUserId)
    {
        this.Id = Id;
        this.CompanyId = CompanyId;
        this.Name = Name;
        this.Description = Description;
        this.Code = Code;
        this.CreationDate = CreationDate;
        this.ModificationDate = ModificationDate;
        this.CreationUserId = CreationUserId;
        this.ModificationUserId = ModificationUserId;
    }

    /// <summary>
    ///     Identifier
    /// </summary>
    [Description("ID")]
    public int Id { get; set; }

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
    ///     Creation date
    /// </summary>
    [Description("Creation date")]
    public DateTime CreationDate { get; set; }

    /// <summary>
    ///     Modification date
    /// </summary>
    [Description("Modification date")]
    public DateTime ModificationDate { get; set; }

    /// <summary>
    ///     Creation user Id
    /// </summary>
    [Description("Creation user ID")]
    public int CreationUserId { get; set; }

    /// <summary>
    ///     Modification user Id
    /// </summary>
    [Description("Modification user ID")]
    public int ModificationUserId { get; set; }

    /// <summary>
    /// Blank record for binding and serializers. Both dates are taken from DateTime.Now separately,
    /// so they are local time and may differ by a few ticks. User Ids of -1 and Id 0 mark a record
    /// that has no stored values yet; MidSteel is the default code, as in DataMaterialCodeDto.
    /// </summary>
    public MaterialCodeDto() : this(0, 0, "", "", MaterialCodeValueDto.MidSteel, DateTime.Now, DateTime.Now, -1, -1)
    {
    }
}
