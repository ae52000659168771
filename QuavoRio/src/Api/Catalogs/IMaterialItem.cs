using System;

namespace QuavoRio.Api.Catalogs
{
    /// <summary>
    /// Represents a material item in the material catalog.
    /// Objects representing items in the material catalog can be get with the toolkit function CatalogHandler.GetMaterialItems().
    /// </summary>
    public interface IMaterialItem : ITekla
    {
        /// <summary>
        /// MaterialName is the key that Select uses to look up the item.
        /// </summary>
        string MaterialName { get; set; }
        TMaterialItem.MaterialItemTypeEnum Type { get; set; }
        /// <summary>
        /// The bool result of Select tells whether the material was found.
        /// </summary>
        bool Select(string materialName);
    }
}
