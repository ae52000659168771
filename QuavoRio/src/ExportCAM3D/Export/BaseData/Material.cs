/*
 * Resolves a part's material into a Cam3D material entry. It reuses an entry found by the part's
 * material string, or else builds one from the material catalog and adds it. GetMaterial must run
 * before Cam3dMaterial or IsConcrete give anything but null or false. When a new material is
 * built, its material type is looked up by name among the Cam3D material types and added if
 * missing. The new material is then linked to that type's Id before it is added.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using QuavoRio.Api.Catalogs;
using dNPart = QuavoRio.Api.Model.IPart;

namespace QuavoRio.ExportCAM3D.Export.BaseData
{
    public class Material : BaseDataExport
    {
        dNPart iPart;

        ValvoNia.Cad.Cam3D.BaseData.Material cam3dMaterial;

        internal bool IsConcrete
        {
            get
            {
                // The null-conditional chain yields false when no material has been resolved or it
                // has no type. The type name is upper-cased before it is compared with the
                // constant.
                return cam3dMaterial?.GetMaterialType()?.Name?.ToUpper() == DevTileConst.mkZpLiEcetDEX();
            }
        }

        internal ValvoNia.Cad.Cam3D.BaseData.Material Cam3dMaterial
        {
            get { return cam3dMaterial; }
        }

        /// <summary>
        /// Set only by GetMaterial, either from the existing material's type or from the name
        /// lookup. It stays null when the catalog has no type for the part's material string.
        /// </summary>
        MaterialType cam3dMaterialType;

        internal Material(ExportCAM3D exportCAM3D, dNPart iPart) : base(exportCAM3D)
        {
            this.iPart = iPart;
        }

        internal void GetMaterial(Cam3D cam3D)
        {
            cam3dMaterial = cam3D.BaseData.Materials.FindByName(iPart.Material.MaterialString);
            // No Cam3D entry has this name yet, so the type and material are built from the
            // catalog.
            if (cam3dMaterial == null)
            {
                MaterialType materialType = GetPartMaterialType();

                if (materialType != null)
                {
                    cam3dMaterialType = cam3D.BaseData.MaterialTypes.FindByName(materialType.Name);
                    if (cam3dMaterialType == null)
                    {
                        // The converted type itself is stored, so later parts whose type has the
                        // same name find and share this entry.
                        cam3dMaterialType = materialType;
                        cam3D.BaseData.MaterialTypes.Add(materialType);
                    }
                }

                ValvoNia.Cad.Cam3D.BaseData.Material material = GetPartMaterial();
                if (material != null)
                {
                    // When no type could be resolved, the material is added without a
                    // MaterialTypeId.
                    if (cam3dMaterialType != null)
                    {
                        material.MaterialTypeId = cam3dMaterialType.Id;
                    }
                    cam3D.BaseData.Materials.Add(material);
                    // If GetPartMaterial returned null, nothing is added and cam3dMaterial stays
                    // null.
                    cam3dMaterial = material;
                }
            }
            else
            {
                cam3dMaterialType = cam3dMaterial.GetMaterialType();
            }
        }

        internal MaterialType GetPartMaterialType()
        {
            IMaterialItem materialItem = null;

            if (iPart != null)
            {
                if (!string.IsNullOrEmpty(iPart.Material.MaterialString))
                {
                    // A fresh catalog item is created on each call. When Select finds no entry for
                    // the string, the method falls through and returns null.
                    materialItem = ExportCAM3D.Api.CreateNewInstance<IMaterialItem>();

                    if (materialItem.Select(iPart.Material.MaterialString))
                    {
                        return ExportCAM3D.Converter.ConvertMaterialType(materialItem);
                    }
                }
            }

            return null;
        }

        ValvoNia.Cad.Cam3D.BaseData.Material GetPartMaterial()
        {
            if (iPart != null)
            {
                if (!string.IsNullOrEmpty(iPart.Material.MaterialString))
                {
                    IMaterialItem materialItem = null;

                    if (materialItem == null)
                    {
                        materialItem = ExportCAM3D.Api.CreateNewInstance<IMaterialItem>();
                    }

                    if (materialItem.Select(iPart.Material.MaterialString))
                    {
                        return ExportCAM3D.Converter.ConvertMaterial(materialItem);
                    }
                }
            }
            return null;
        }
    }
}
