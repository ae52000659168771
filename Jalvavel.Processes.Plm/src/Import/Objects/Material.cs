/*
 * Collects a material's name, description and density, fills them from a CCam header or from a
 * Cam3D Material, and writes them onto a Material_Row. The Cam3D path also passes the material's
 * metadata to LinkMeta from the base class, which the CCam path does not. Material_Strict pairs a
 * material name with its import object and an untyped MAT_ID.
 */
namespace Jalvavel.Processes.Plm.Import.Objects
{
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Tools;
    using ValvoNia.Cad.Cam;
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Cam3D.BaseData;
    using NormeLin.Base.Material;
    using System;

    public class Material_Import : BaseClass_Import, IEquatable<Material_Import>
    {
        public string MAT_NAM { get; internal set; } = string.Empty;

        public string MAT_DES { get; internal set; } = string.Empty;

        /// <summary>
        /// Kept as text so that both sources can store it as read; it is parsed to a number only in
        /// SetInRow.
        /// </summary>
        public string MAT_DENS { get; internal set; } = string.Empty;

        public int BOO_BOLT { get; internal set; }

        
        public Material_Import(string matNam) : base(null)
        {
            MAT_NAM = matNam;
        }
        
        public void SetWithCam(CCam cam)
        {
            // The description is read with the same 31 argument that SetWithCam3D passes to
            // FormatStringName.
            MAT_DES = cam.ReadHead("c103295", 31);
            MAT_DENS = cam.ReadHead("c103393");
        }

        public void SetWithCam3D(Material material)
        {
            MAT_DES = material.Description.FormatStringName(31, false);
            // A zero density is stored as "0"; any other value is formatted with two decimals,
            // e.g. 7.849 gives "7.85".
            switch (material.Density == 0)
            {
                case true:
                    MAT_DENS = "0";
                    break;

                case false:
                    MAT_DENS = $"{material.Density:0.00}";
                    break;
            }

            // Each metadata entry is linked by its value type, with the Add mode passed as a
            // flag; String and Xml both pass StringValue, and other types are skipped.
            var metadata = material.GetMetadata();
            if (metadata != null)
            {
                foreach (var materialMetadata in metadata)
                {
                    switch (materialMetadata.ValueType)
                    {
                        case MetadataValueType.Numeric:
                            LinkMeta(materialMetadata.AddOrMerge == MetadataHandlingMode.Add, materialMetadata.MetaCodeName, materialMetadata.NumericValue, string.Empty);
                            break;

                        case MetadataValueType.DateTime:
                            LinkMeta(materialMetadata.AddOrMerge == MetadataHandlingMode.Add, materialMetadata.MetaCodeName, materialMetadata.DateTimeValue, string.Empty);
                            break;

                        case MetadataValueType.String:
                            LinkMeta(materialMetadata.AddOrMerge == MetadataHandlingMode.Add, materialMetadata.MetaCodeName, materialMetadata.StringValue, string.Empty);
                            break;

                        case MetadataValueType.Xml:
                            LinkMeta(materialMetadata.AddOrMerge == MetadataHandlingMode.Add, materialMetadata.MetaCodeName, materialMetadata.StringValue, string.Empty);
                            break;
                    }
                }
            }
        }
        
        public void SetInRow(Material_Row Material_row)
        {
            Material_row.MAT_NAM = MAT_NAM;
            Material_row.MAT_DES = MAT_DES;

            // A blank density leaves the row's MAT_DENS as it was instead of writing a parsed
            // value.
            if (MAT_DENS.Trim() != "")
            {
                Material_row.MAT_DENS = ConversionFunctions.StringToDouble(MAT_DENS);
            }
        }
        
        /// <summary>
        /// Only the name is compared, so two imports with the same MAT_NAM but different
        /// descriptions or densities are equal.
        /// </summary>
        public bool Equals(Material_Import matimp)
        {
            return MAT_NAM == matimp.MAT_NAM;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
    }

    public class Material_Strict
    {
        public string MAT_NAM { get; set; }

        /// <summary>
        /// Declared as object and never set in this class, so it starts out null.
        /// </summary>
        public object MAT_ID { get; set; }

        public Material_Import MatImp { get; set; }


        public Material_Strict(string matNam, Material_Import matImp)
        {
            MAT_NAM = matNam;
            MatImp = matImp;
        }
    }
}
