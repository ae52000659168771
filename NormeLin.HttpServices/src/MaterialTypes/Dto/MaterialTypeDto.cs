/*
 * Describes a stored material type as returned to callers: the editable fields plus its Id and the
 * creation and modification timestamps and user ids. Unlike DataMaterialTypeDto, it carries no
 * validation attributes, and as a record its equality compares all eight properties.
 */
#region

using System;
using System.ComponentModel;
using NormeLin.HttpServices.MaterialCodes.Dto;

#endregion

namespace NormeLin.HttpServices.MaterialTypes.Dto;

public record MaterialTypeDto {
  public MaterialTypeDto(int Id, string Name, string Description, MaterialCodeValueDto Code, DateTime CreationDate, DateTime ModificationDate, int CreationUserId, int ModificationUserId) {
    this.Id = Id;
    this.Name = Name;
    this.Description = Description;
    this.Code = Code;
    this.CreationDate = CreationDate;
    this.ModificationDate = ModificationDate;
    this.CreationUserId = CreationUserId;
    this.ModificationUserId = ModificationUserId;
  }

  /// <summary>
  /// The defaults are Id 0, empty text, the MidSteel code, and -1 for both user ids. Both
  /// timestamps use local DateTime.Now, read twice, so CreationDate and ModificationDate can differ
  /// by a few ticks.
  /// </summary>
  public MaterialTypeDto() : this(0, "", "", MaterialCodeValueDto.MidSteel, DateTime.Now, DateTime.Now, -1, -1) { }

  #region Properties

  [Description("ID")]
  public int Id { get; set; }

  [Description("Name")]
  public string Name { get; set; }

  [Description("Description")]
  public string Description { get; set; }

  [Description("Code")]
  public MaterialCodeValueDto Code { get; set; }

  [Description("Creation date")]
  public DateTime CreationDate { get; set; }

  [Description("Modification date")]
  public DateTime ModificationDate { get; set; }

  [Description("Creation user ID")]
  public int CreationUserId { get; set; }

  [Description("Modification user ID")]
  public int ModificationUserId { get; set; }

  #endregion
}
