using QuavoRio.Api.Catalogs;
using System;
using System.Linq;
using P = Tekla.Structures.Catalogs;
using W = QuavoRio.Api.Catalogs;

namespace QuavoRio.V2026.Catalogs
{
    /// <summary>
    /// A class that represents one material item in the material catalog.
    /// </summary>
[Serializable]public class TMaterialItem : Api.Catalogs.TMaterialItem
    {
        /// <summary>
        /// Gets or sets the material name set in this item.
        /// </summary>
        public override string MaterialName
        {
            get
            {
                if (obj == null)
                {
                    // An empty string stands in for a missing platform item.
                    return string.Empty;
                }
                return ((P.MaterialItem)obj).MaterialName;
            }
            set
            {
                if (obj != null)
                {
                    ((P.MaterialItem)obj).MaterialName = value;
                }
            }
        }
        /// <summary>
        /// Gets or sets the type of the defined material.
        /// </summary>
        public override MaterialItemTypeEnum Type
        {
            get
            {
                if (obj == null)
                {
                    return MaterialItemTypeEnum.MATERIAL_UNKNOWN;
                }
                // Conversion is by enum member name. A platform value with no matching wrapper
                // name makes Enum.Parse throw instead of returning MATERIAL_UNKNOWN.
                return (MaterialItemTypeEnum)Enum.Parse(typeof(MaterialItemTypeEnum), Enum.GetName(typeof(MaterialItemTypeEnum), ((P.MaterialItem)obj).Type));
            }
            set
            {
                if (obj != null)
                {
                    ((P.MaterialItem)obj).Type = (P.MaterialItem.MaterialItemTypeEnum)Enum.Parse(typeof(P.MaterialItem.MaterialItemTypeEnum), Enum.GetName(typeof(P.MaterialItem.MaterialItemTypeEnum), value));
                }
            }
        }
        /// <summary>
        /// Initializes a new instance of the MaterialItem class.
        /// </summary>
        public TMaterialItem() : base() 
        {
            obj = new P.MaterialItem();
        }
        /// <summary>
        /// Initializes a new instance of the MaterialItem class.
        /// </summary>
        /// <param name="obj"></param>
        public TMaterialItem(Object obj) : base(obj) { }
        /// <summary>
        /// Selects the current material in the material list as the active one.
        /// </summary>
        /// <param name="materialName"></param>
        /// <returns></returns>
        public override bool Select(string materialName)
        {
            // Throws when obj is null. Returns the platform's result for the name given.
            return ((P.MaterialItem)obj).Select(materialName);
        }
    }
}
