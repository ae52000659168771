/*
 * Wraps a catalog MaterialItem and forwards name, type and Select to it. With no wrapped item,
 * MaterialName reads empty, Type reads MATERIAL_UNKNOWN and both setters are ignored, but Select
 * still casts and calls obj.
 */
using System;
using global::Tekla.Structures.Catalogs;

namespace QuavoRio.V2024.Catalogs
{
    [Serializable]
    public class TMaterialItem : Api.Catalogs.TMaterialItem
    {
        public override string MaterialName {
            get => (obj != null) ? ((MaterialItem)obj).MaterialName : string.Empty;
            set { if (obj != null) ((MaterialItem)obj).MaterialName = value; }
        }

        public override Api.Catalogs.TMaterialItem.MaterialItemTypeEnum Type {
            // Maps the material type between the catalog and Api enums by name lookup and parse,
            // in both getter and setter, instead of casting.
            get => (obj != null) ? (Api.Catalogs.TMaterialItem.MaterialItemTypeEnum)Enum.Parse(typeof (Api.Catalogs.TMaterialItem.MaterialItemTypeEnum), Enum.GetName(typeof (Api.Catalogs.TMaterialItem.MaterialItemTypeEnum), (object)((MaterialItem)obj).Type)) : Api.Catalogs.TMaterialItem.MaterialItemTypeEnum.MATERIAL_UNKNOWN;
            set { if (obj != null) ((MaterialItem)obj).Type = (MaterialItem.MaterialItemTypeEnum)Enum.Parse(typeof (MaterialItem.MaterialItemTypeEnum), Enum.GetName(typeof (MaterialItem.MaterialItemTypeEnum), (object)value)); }
        }

        public TMaterialItem() => this.obj = (object)new global::Tekla.Structures.Catalogs.MaterialItem();

        public TMaterialItem(object obj)
            : base(obj)
        {
        }

        /// <summary>
        /// Unlike the properties, this has no null guard.
        /// </summary>
        public override bool Select(string materialName) => ((MaterialItem)this.obj).Select(materialName);
    }
}
