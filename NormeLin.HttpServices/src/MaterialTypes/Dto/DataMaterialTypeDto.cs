/*
 * Carries the editable fields of a material type (name, description and material code) without an
 * id or audit data, as a mutable record whose equality compares those three values.
 */
#region

using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.MaterialCodes.Dto;
using NormeLin.MaterialTypes;

#endregion

namespace NormeLin.HttpServices.MaterialTypes.Dto;

public record DataMaterialTypeDto : ISaveIdData, IMaterialTypeShared {
  public DataMaterialTypeDto(string Name, string Description, MaterialCodeValueDto Code) {
    this.Name = Name;
    this.Description = Description;
    this.Code = Code;
  }

  /// <summary>
  /// The parameterless form lets a binder or serializer create an instance and then set properties;
  /// its empty Name fails the [Required] check until a name is assigned.
  /// </summary>
  public DataMaterialTypeDto() : this("", "", MaterialCodeValueDto.MidSteel) { }

  #region Properties

  [Description("Name")]
  [Required]
  public string Name { get; set; }

  [Description("Description")]
  public string Description { get; set; }

  [Description("Code")]
  [Required]
  public MaterialCodeValueDto Code { get; set; }

  #endregion
}
