/*
 * Converts rows of the material, material type, material code and the two code link tables into
 * logic objects and back, as extension methods on the row, table and save-interface types. Reading
 * goes through ToPoco: the row overload fills one object, and the table overload loops over the
 * rows and calls it for each. Writing goes through ToNewRow, which builds a row for the given
 * table and then hands it to ToRow, so the field copying for each kind sits in one place. Material
 * codes are only read here, and the two link kinds are only written.
 */
using System.Collections.Generic;

using ValvoNia.Base.Extensions;

using ZalneBex.Enums.Base;

using Jalvavel.Logic.Objects.Base;
using ValvoNia.Base.Enums;

using NormeLin.Base.Material;

using MaterialRow = NormeLin.Base.Material.Material_Row;
using MaterialTable = NormeLin.Base.Material.Material_Table;

using MaterialTypeRow = NormeLin.Base.Material_Typ.Material_Typ_Row;
using MaterialTypeTable = NormeLin.Base.Material_Typ.Material_Typ_Table;

using MaterialCodeRow = NormeLin.Base.Material_Cod.Material_Cod_Row;
using MaterialCodeTable = NormeLin.Base.Material_Cod.Material_Cod_Table;

using MaterialCodeMaterialRow = NormeLin.Base.Material_Cod_Mat.Material_Cod_Mat_Row;
using MaterialCodeMaterialTable = NormeLin.Base.Material_Cod_Mat.Material_Cod_Mat_Table;

using MaterialCodeMaterialTypeRow = NormeLin.Base.Material_Cod_Typ.Material_Cod_Typ_Row;
using MaterialCodeMaterialTypeTable = NormeLin.Base.Material_Cod_Typ.Material_Cod_Typ_Table;

namespace NormeLin.Base.Providers.Mappers.Base
{
    /// <summary>
    /// Static so that its members can be extension methods; all of them are internal to this
    /// assembly.
    /// </summary>
    static class MaterialMapper
    {
        #region Material

        /// <summary>
        /// A null row yields null. Otherwise the instance is obtained from MapperHelper for this
        /// row, and every mapped property is then overwritten from the row's columns, so values set
        /// earlier on those properties do not survive.
        /// </summary>
        internal static IMaterial ToPoco( this MaterialRow materialRow, bool withDefaultDensity = false )
        {
            IMaterial material = null;

            if( materialRow != null )
            {
                material = MapperHelper.GetLogicObjectReference<global::Jalvavel.Logic.Objects.Base.Material>( materialRow );

                material.Name = materialRow.MAT_NAM.ToTrim();
                material.Description = materialRow.MAT_DES.ToTrimNullable();
                if( withDefaultDensity )
                {
                    material.Density = materialRow.MAT_DENS.ToDouble( 7.85 );
                }
                else
                {
                    material.Density = materialRow.MAT_DENS.ToDouble( 0.0 );
                }
                // Id falls back to 0 and scope to MaterialScope.Common, while type, equivalence
                // and short code go through nullable conversions, so callers can tell an absent
                // value from a zero one.
                material.Id = materialRow.MAT_ID.ToInt32( 0 );
                material.TypeId = materialRow.MAT_TYP_ID.ToInt32Nullable();
                material.MaterialScope = materialRow.MAT_SCOPE.ToEnumType( MaterialScope.Common );
                material.EquivalenceMaterialId = materialRow.EQU_MAT_ID.ToInt32Nullable();
                material.ShortCode = materialRow.MAT_COD.ToTrimNullable();
                material.EquivalenceCompanyId = materialRow.EQU_CPY_ID.ToInt32Nullable();
                material.EquivalencePriority = materialRow.EQU_PRI.ToInt32Nullable();
            }

            return material;
        }

        /// <summary>
        /// Returns null both for a null table and for an empty one, never an empty list, so callers
        /// must null-check before iterating. Each row receives the same density flag; for example,
        /// three rows with the flag true give three materials mapped with the 7.85 fallback.
        /// </summary>
        internal static List<IMaterial> ToPoco( this MaterialTable materialTable, bool withDefaultDensity = false )
        {
            List<IMaterial> materials = null;

            if( materialTable != null )
            {
                if( materialTable.Count > 0 )
                {
                    materials = new List<IMaterial>();

                    foreach( MaterialRow materialRow in materialTable )
                    {
                        materials.Add( ToPoco( materialRow, withDefaultDensity ) );
                    }
                }
            }

            return materials;
        }

        /// <summary>
        /// The row is created against materialTable.GetTable() and filled by ToRow; the material's
        /// Id is not copied into the new row.
        /// </summary>
        internal static MaterialRow ToNewRow( this IMaterialSave material, MaterialTable materialTable )
        {
            MaterialRow newMaterialRow = new MaterialRow( materialTable.GetTable() );

            ToRow( material, newMaterialRow );

            return newMaterialRow;
        }

        /// <summary>
        /// Sets LogicObject first so the row stays tied to the object whose values it holds. Only
        /// name, description, density, type, scope and short code are written; Id and the
        /// equivalence columns keep whatever the row already holds.
        /// </summary>
        internal static void ToRow( this IMaterialSave material, MaterialRow materialRow )
        {
            materialRow.LogicObject = material;

            materialRow.MAT_NAM = material.Name;
            materialRow.MAT_DES = material.Description;
            materialRow.MAT_DENS = material.Density;
            materialRow.MAT_TYP_ID = material.TypeId;
            // Scope is stored as its integer value, the reverse of the ToEnumType call in ToPoco.
            materialRow.MAT_SCOPE = ( int )material.MaterialScope;
            materialRow.MAT_COD = material.ShortCode;
        }

        #endregion


        #region Material type

        /// <summary>
        /// Follows the same pattern as the material overload: a null row gives null, otherwise the
        /// MapperHelper instance for the row is refilled; an unset code type falls back to
        /// MaterialCodeType.All and Id falls back to 0.
        /// </summary>
        internal static IMaterialType ToPoco( this MaterialTypeRow materialTypeRow )
        {
            IMaterialType materialType = null;

            if( materialTypeRow != null )
            {
                materialType = MapperHelper.GetLogicObjectReference<MaterialType>( materialTypeRow );

                materialType.Description = materialTypeRow.MAT_TYP_DES.ToTrimNullable();
                materialType.Name = materialTypeRow.MAT_TYP_NAM.ToTrim();
                materialType.Id = materialTypeRow.MAT_TYP_ID.ToInt32( 0 );
                materialType.MaterialCodeType = materialTypeRow.MAT_TYP_COD_TYP.ToEnumType( MaterialCodeType.All );
            }

            return materialType;
        }

        /// <summary>
        /// A null table and an empty table both give null, as with materials.
        /// </summary>
        internal static List<IMaterialType> ToPoco( this MaterialTypeTable materialTypeTable )
        {
            List<IMaterialType> materialTypes = null;

            if( materialTypeTable != null )
            {
                if( materialTypeTable.Count > 0 )
                {
                    materialTypes = new List<IMaterialType>();

                    foreach( MaterialTypeRow materialTypeRow in materialTypeTable )
                    {
                        materialTypes.Add( ToPoco( materialTypeRow ) );
                    }
                }
            }

            return materialTypes;
        }

        internal static MaterialTypeRow ToNewRow( this IMaterialTypeSave materialType, MaterialTypeTable materialTypeTable )
        {
            MaterialTypeRow newMaterialTypeRow = new MaterialTypeRow( materialTypeTable.GetTable() );

            ToRow( materialType, newMaterialTypeRow );

            return newMaterialTypeRow;
        }

        /// <summary>
        /// Unlike material scope, the code type is assigned to the column without an int cast; Id
        /// is not written.
        /// </summary>
        internal static void ToRow( this IMaterialTypeSave materialType, MaterialTypeRow materialTypeRow )
        {
            materialTypeRow.LogicObject = materialType;

            materialTypeRow.MAT_TYP_DES = materialType.Description;
            materialTypeRow.MAT_TYP_NAM = materialType.Name;
            materialTypeRow.MAT_TYP_COD_TYP = materialType.MaterialCodeType;
        }

        #endregion


        #region Material code

        /// <summary>
        /// Material type and material ids stay nullable here, while Id and CompanyId fall back to
        /// 0, so a code with no company value reads as company 0.
        /// </summary>
        internal static IMaterialCode ToPoco( this MaterialCodeRow materialCodeRow )
        {
            IMaterialCode materialCode = null;

            if( materialCodeRow != null )
            {
                materialCode = MapperHelper.GetLogicObjectReference<MaterialCode>( materialCodeRow );

                materialCode.MaterialTypeId = materialCodeRow.MAT_TYP_ID.ToInt32Nullable();
                materialCode.Description = materialCodeRow.MAT_COD_DES.ToTrimNullable();
                materialCode.Type = materialCodeRow.MAT_COD_TYP.ToEnumType( MaterialCodeType.All );
                materialCode.Id = materialCodeRow.MAT_COD_ID.ToInt32( 0 );
                materialCode.Name = materialCodeRow.MAT_COD_NAM.ToTrim();
                materialCode.MaterialId = materialCodeRow.MAT_ID.ToInt32Nullable();
                materialCode.CompanyId = materialCodeRow.CPY_ID.ToInt32( 0 );
            }

            return materialCode;
        }

        /// <summary>
        /// Returns null for a null or empty table, never an empty list.
        /// </summary>
        internal static List<IMaterialCode> ToPoco( this MaterialCodeTable materialCodeTable )
        {
            List<IMaterialCode> materialCodes = null;

            if( materialCodeTable != null )
            {
                if( materialCodeTable.Count > 0 )
                {
                    materialCodes = new List<IMaterialCode>();

                    foreach( MaterialCodeRow materialCodeRow in materialCodeTable )
                    {
                        materialCodes.Add( ToPoco( materialCodeRow ) );
                    }
                }
            }

            return materialCodes;
        }

        #endregion


        #region Material code material

        /// <summary>
        /// Key columns are set only here, before ToRow; ToRow itself copies no keys, so calling it
        /// on an existing link row changes only its LogicObject.
        /// </summary>
        internal static MaterialCodeMaterialRow ToNewRow( this IMaterialCodeMaterialSave materialCodeMaterial, MaterialCodeMaterialTable materialCodeMaterialTable )
        {
            MaterialCodeMaterialRow newMaterialCodeMaterialRow = new MaterialCodeMaterialRow( materialCodeMaterialTable.GetTable() );

            newMaterialCodeMaterialRow.MAT_COD_ID = materialCodeMaterial.MaterialCodeId;
            newMaterialCodeMaterialRow.MAT_ID = materialCodeMaterial.MaterialId;
            ToRow( materialCodeMaterial, newMaterialCodeMaterialRow );

            return newMaterialCodeMaterialRow;
        }

        internal static void ToRow( this IMaterialCodeMaterialSave materialCodeMaterial, MaterialCodeMaterialRow materialCodeMaterialRow )
        {
            materialCodeMaterialRow.LogicObject = materialCodeMaterial;
        }

        #endregion


        #region Material code material Type

        /// <summary>
        /// Mirrors the code-to-material link: the code id and material type id are written into the
        /// new row, then ToRow attaches the logic object.
        /// </summary>
        internal static MaterialCodeMaterialTypeRow ToNewRow( this IMaterialCodeMaterialTypeSave materialCodeMaterialType, MaterialCodeMaterialTypeTable materialCodeMaterialTypeTable )
        {
            MaterialCodeMaterialTypeRow newMaterialCodeMaterialTypeRow = new MaterialCodeMaterialTypeRow( materialCodeMaterialTypeTable.GetTable() );

            newMaterialCodeMaterialTypeRow.MAT_COD_ID = materialCodeMaterialType.MaterialCodeId;
            newMaterialCodeMaterialTypeRow.MAT_TYP_ID = materialCodeMaterialType.MaterialTypeId;
            ToRow( materialCodeMaterialType, newMaterialCodeMaterialTypeRow );

            return newMaterialCodeMaterialTypeRow;
        }

        internal static void ToRow( this IMaterialCodeMaterialTypeSave materialCodeMaterialType, MaterialCodeMaterialTypeRow materialCodeMaterialTypeRow )
        {
            materialCodeMaterialTypeRow.LogicObject = materialCodeMaterialType;
        }

        #endregion
    }
}
