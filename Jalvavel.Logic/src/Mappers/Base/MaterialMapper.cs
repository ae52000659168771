/*
 * Converts material, material type and material code objects between DTO interfaces and plain
 * objects through extension methods. Each single-item method copies properties one by one and
 * returns null for null input. The list and dictionary methods call the single-item ToDto on each
 * element. The material and material type collection methods return an empty container for an
 * empty list, but the material code collection methods return null for an empty list. The grouping
 * methods pass a key selector and the item converter to Helper.AddToDictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Base;

namespace Jalvavel.Logic.Mappers.Base
{
    /// <summary>
    /// The class is internal and static, so these extensions can only be called from within this
    /// assembly, as methods on the DTO and object interfaces.
    /// </summary>
    internal static class MaterialMapper
    {
        #region IMaterial

        /// <summary>
        /// A null DTO yields null. MaterialScope is copied as is here, while ToSavePoco unwraps it
        /// from a nullable value. The three Equivalence properties that ToDto writes are not read
        /// from the DTO.
        /// </summary>
        internal static IMaterial ToPoco(this IMaterialDto materialDto)
        {
            IMaterial poco = null;
            if (materialDto != null)
            {
                poco = new Material()
                {
                    Id = materialDto.Id,
                    Name = materialDto.Name,
                    Description = materialDto.Description,
                    Density = materialDto.Density,
                    TypeId = materialDto.TypeId,
                    MaterialScope = materialDto.MaterialScope,
                    ShortCode = materialDto.ShortCode
                };
            }
            return poco;
        }

        internal static IMaterialSave ToSavePoco(this IMaterialSaveDto materialDto)
        {
            IMaterialSave poco = null;
            if (materialDto != null)
            {
                // The scope is read into a local once so that the null check and the later .Value
                // read use the same value.
                var scope = materialDto.MaterialScope;
                // A save object needs a scope. A missing one throws ArgumentNullException with the
                // parameter name MaterialScope instead of building an object without a scope. A
                // null DTO still returns null without throwing.
                if (scope == null) throw new ArgumentNullException("MaterialScope", $"{nameof(MaterialMapper)}->{nameof(ToSavePoco)}: MaterialScope must be set");
                poco = new MaterialSave()
                {
                    Id = materialDto.Id,
                    Name = materialDto.Name,
                    Description = materialDto.Description,
                    Density = materialDto.Density,
                    TypeId = materialDto.TypeId,
                    MaterialScope = scope.Value,
                    ShortCode = materialDto.ShortCode
                };
            }
            return poco;
        }

        /// <summary>
        /// Copies the seven properties that ToPoco also maps, plus EquivalenceMaterialId,
        /// EquivalenceCompanyId and EquivalencePriority.
        /// </summary>
        internal static IMaterialDto ToDto(this IMaterial material)
        {
            IMaterialDto dto = null;
            if (material != null)
            {
                dto = new MaterialDto()
                {
                    Id = material.Id,
                    Name = material.Name,
                    Description = material.Description,
                    Density = material.Density,
                    TypeId = material.TypeId,
                    MaterialScope = material.MaterialScope,
                    ShortCode = material.ShortCode,
                    EquivalenceMaterialId = material.EquivalenceMaterialId,
                    EquivalenceCompanyId = material.EquivalenceCompanyId,
                    EquivalencePriority = material.EquivalencePriority,
                };
            }
            return dto;
        }

        /// <summary>
        /// A null list returns null and an empty list returns an empty list. Order is kept, and a
        /// null element becomes a null entry because the single-item ToDto returns null for null.
        /// </summary>
        internal static List<IMaterialDto> ToDto(this List<IMaterial> materialList)
        {
            List<IMaterialDto> dtoList = null;
            if (materialList != null)
            {
                dtoList = new List<IMaterialDto>();
                if (materialList.Count > 0)
                {
                    foreach(IMaterial material in materialList)
                    {
                        dtoList.Add(material.ToDto());
                    }
                }
            }
            return dtoList;
        }

        /// <summary>
        /// Groups material DTOs by equivalence material id. A null list returns null and an empty
        /// list returns an empty dictionary.
        /// </summary>
        internal static Dictionary<int, List<IMaterialDto>> ToDtoDictionaryByEquivalenceMaterialId(this List<IMaterial> materialList)
        {
            Dictionary<int, List<IMaterialDto>> dtoDictionary = null;
            if (materialList != null)
            {
                dtoDictionary = new Dictionary<int, List<IMaterialDto>>();
                if (materialList.Count > 0)
                {
                    foreach (IMaterial material in materialList)
                    {
                        // GetValueOrDefault sends a material with no EquivalenceMaterialId to key
                        // 0. For example, ids 5, null and 7 produce keys 5, 0 and 7.
                        Helper.AddToDictionary(material, dtoDictionary, poco => poco.EquivalenceMaterialId.GetValueOrDefault(), poco => poco.ToDto());
                    }
                }
            }
            return dtoDictionary;
        }

        #endregion IMaterial
        #region IMaterialType

        /// <summary>
        /// Unlike the material save mapping, this one checks no fields. A null DTO returns null and
        /// every other DTO is copied field by field.
        /// </summary>
        internal static IMaterialTypeSave ToSavePoco(this IMaterialTypeSaveDto materialTypeDto)
        {
            IMaterialTypeSave poco = null;
            if (materialTypeDto != null)
            {
                poco = new MaterialTypeSave()
                {
                    Id = materialTypeDto.Id,
                    Name = materialTypeDto.Name,
                    Description = materialTypeDto.Description,
                    MaterialCodeType = materialTypeDto.MaterialCodeType,
                };
            }
            return poco;
        }

        /// <summary>
        /// Copies Id, Name, Description and MaterialCodeType, and returns null for a null input.
        /// </summary>
        internal static IMaterialTypeDto ToDto(this IMaterialType materialType)
        {
            IMaterialTypeDto dto = null;
            if (materialType != null)
            {
                dto = new MaterialTypeDto()
                {
                    Id = materialType.Id,
                    Name = materialType.Name,
                    Description = materialType.Description,
                    MaterialCodeType = materialType.MaterialCodeType,
                };
            }
            return dto;
        }

        /// <summary>
        /// A null list returns null and an empty list returns an empty list. A null element becomes
        /// a null entry in the same position.
        /// </summary>
        internal static List<IMaterialTypeDto> ToDto(this List<IMaterialType> materialTypeList)
        {
            List<IMaterialTypeDto> dtoList = null;
            if (materialTypeList != null)
            {
                dtoList = new List<IMaterialTypeDto>();
                if (materialTypeList.Count > 0)
                {
                    foreach (IMaterialType materialType in materialTypeList)
                    {
                        dtoList.Add(materialType.ToDto());
                    }
                }
            }
            return dtoList;
        }

        /// <summary>
        /// Keys each DTO by its type Id. A null list returns null and an empty list returns an
        /// empty dictionary.
        /// </summary>
        internal static Dictionary<int, IMaterialTypeDto> ToDtoAsDictionary(this List<IMaterialType> materialTypeList)
        {
            Dictionary<int, IMaterialTypeDto> dtoDictionary = null;
            if (materialTypeList != null)
            {
                dtoDictionary = new Dictionary<int, IMaterialTypeDto>();
                if (materialTypeList.Count > 0)
                {
                    foreach (IMaterialType materialType in materialTypeList)
                    {
                        // Dictionary.Add throws ArgumentException when two types share an Id. A
                        // null element throws at materialType.Id before any conversion happens.
                        dtoDictionary.Add(materialType.Id, materialType.ToDto());
                    }
                }
            }
            return dtoDictionary;
        }
        #endregion IMaterialType
        #region IMaterialCode

        /// <summary>
        /// Copies five properties. MaterialId and MaterialTypeId, which the grouping methods below
        /// use as keys, are not part of the DTO.
        /// </summary>
        internal static IMaterialCodeDto ToDto(this IMaterialCode materialCode)
        {
            IMaterialCodeDto dto = null;
            if (materialCode != null)
            {
                dto = new MaterialCodeDto()
                {
                    Id = materialCode.Id,
                    Name = materialCode.Name,
                    Description = materialCode.Description,
                    Type = materialCode.Type,
                    CompanyId = materialCode.CompanyId
                };
            }
            return dto;
        }

        /// <summary>
        /// Unlike the material and material type list mappings, both a null list and an empty list
        /// return null, so callers must check for null even after passing an empty list.
        /// </summary>
        internal static List<IMaterialCodeDto> ToDto(this List<IMaterialCode> materialCodeList)
        {
            List<IMaterialCodeDto> dtoList = null;
            if (materialCodeList != null && materialCodeList.Any())
            {
                dtoList = new List<IMaterialCodeDto>();
                foreach (IMaterialCode materialCode in materialCodeList)
                {
                    dtoList.Add(materialCode.ToDto());
                }
            }
            return dtoList;
        }

        /// <summary>
        /// Keys each code DTO by its Id. A null or empty list returns null.
        /// </summary>
        internal static Dictionary<int, IMaterialCodeDto> ToDtoDictionary(this List<IMaterialCode> materialCodeList)
        {
            Dictionary<int, IMaterialCodeDto> dtoDictionary = null;
            if (materialCodeList != null && materialCodeList.Any())
            {
                dtoDictionary = new Dictionary<int, IMaterialCodeDto>();
                foreach (IMaterialCode materialCode in materialCodeList)
                {
                    // Add throws ArgumentException on a duplicate Id, so the input must hold
                    // distinct code ids.
                    dtoDictionary.Add(materialCode.Id, materialCode.ToDto());
                }
            }
            return dtoDictionary;
        }

        /// <summary>
        /// Groups code DTOs by their MaterialId. A null or empty list returns null.
        /// </summary>
        internal static Dictionary<int, List<IMaterialCodeDto>> ToDtoDictionaryByMaterialId(this List<IMaterialCode> materialCodeList)
        {
            Dictionary<int, List<IMaterialCodeDto>> dtoDictionary = null;
            if (materialCodeList != null && materialCodeList.Any())
            {
                dtoDictionary = new Dictionary<int, List<IMaterialCodeDto>>();
                foreach (IMaterialCode matearialCode in materialCodeList)
                {
                    // A code with no MaterialId is placed under key 0 by GetValueOrDefault.
                    Helper.AddToDictionary(matearialCode, dtoDictionary, poco => poco.MaterialId.GetValueOrDefault(), poco => poco.ToDto());
                }
            }
            return dtoDictionary;
        }

        /// <summary>
        /// Groups code DTOs by MaterialTypeId. A null or empty list returns null.
        /// </summary>
        internal static Dictionary<int, List<IMaterialCodeDto>> ToDtoDictionaryByMaterialTypeId(this List<IMaterialCode> materialCodeList)
        {
            Dictionary<int, List<IMaterialCodeDto>> dtoDictionary = null;
            if (materialCodeList != null && materialCodeList.Any())
            {
                dtoDictionary = new Dictionary<int, List<IMaterialCodeDto>>();
                foreach (IMaterialCode matearialCode in materialCodeList)
                {
                    // A code with no MaterialTypeId is placed under key 0, so key 0 can mix codes
                    // that have no type with codes whose type id really is 0.
                    Helper.AddToDictionary(matearialCode, dtoDictionary, poco => poco.MaterialTypeId.GetValueOrDefault(), poco => poco.ToDto());
                }
            }
            return dtoDictionary;
        }

        #endregion IMaterialCode
    }
}
