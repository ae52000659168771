// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Tekla.Structures.Catalogs
{

    public class MaterialItem
    {
        public enum MaterialItemTypeEnum { MATERIAL_UNKNOWN, MATERIAL_STEEL, MATERIAL_CONCRETE, MATERIAL_TIMBER, MATERIAL_MISC, MATERIAL_REBAR, MATERIAL_REBAR_MESH }

        public string MaterialName { get; set; } = string.Empty;
        public MaterialItemTypeEnum Type { get; set; }

        /// <summary>Adds the material to the catalog.</summary>
        public bool Insert()
        {
            if (CatalogStore.Materials.Exists(m => m.MaterialName == MaterialName))
                return false;
            CatalogStore.Materials.Add(this);
            return true;
        }

        public bool Select(string MaterialName)
        {
            MaterialItem found = CatalogStore.Materials.Find(m => m.MaterialName == MaterialName);
            if (found == null)
                return false;
            this.MaterialName = found.MaterialName;
            Type = found.Type;
            return true;
        }
    }
}
