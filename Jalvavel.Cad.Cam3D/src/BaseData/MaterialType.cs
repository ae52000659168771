using Jalvavel.Cad.Cam3D.BaseData;
using Jalvavel.Cad.Cam3D.ProjectStructure;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.Json.Serialization;

namespace Jalvavel.Cad.Cam3D.BaseData
{
    /// <summary>
    /// Reference data naming a kind of steel material; materials point back to it by
    /// MaterialTypeId.
    /// </summary>
    [DebuggerDisplay("ID={this.Id} | Name={this.Name}")]
    [JsonConverter(typeof(Cam3DItemJsonConverter<MaterialType>))]
    public class MaterialType : Cam3DItem, ICloneable
    {
        public string Name { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Instantiates a new Material Type.
        /// </summary>
        public MaterialType() : this(string.Empty)
        {
        }

        /// <summary>
        /// Instantiates a new Material Type.
        /// </summary>
        /// <param name="name">The Material Type name.</param>
        public MaterialType(string name)
        {
            this.Name = name;
            this.Description = null;
        }

        /// <summary>
        /// Clone this object.
        /// </summary>
        /// <returns>The cloned object.</returns>
        public object Clone()
        {
            // The copy carries only Name and Description, so it starts without this item's Id or
            // Cam3D link.
            return new MaterialType { Name = this.Name, Description = this.Description };
        }

        /// <summary>
        /// Returns whether two items are equal.
        /// </summary>
        /// <param name="other">The item to compare.</param>
        /// <returns>Whether the items are equal.</returns>
        public override bool Equals(ICam3DItem other)
        {
            // Name is compared ignoring case, Description exactly; a null Name on this side
            // throws.
            var otherMaterialType = other as MaterialType;

            return otherMaterialType != null &&
                   this.Name.Equals(otherMaterialType.Name, StringComparison.OrdinalIgnoreCase) &&
                   this.Description == otherMaterialType.Description;
        }

        #region Material Structure Helpers

        /// <summary>
        /// Returns an empty list, never null, when the item is not attached to a Cam3D or BaseData.
        /// </summary>
        public List<Material> GetMaterials()
        {
            return this.Cam3D?.BaseData?.Materials.Where(m => m.MaterialTypeId == this.Id).ToList() ?? new List<Material>();
        }

        #endregion
    }
}
