namespace Jalvavel.Cad.Lib.Metadata
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// A named group of metadata items, as held by Metadata.
    /// </summary>
    public class MetadataSet : System.ICloneable
    {
        public string Name { get; set; }

        public List<MetadataItem> Items { get; set; }

        /// <summary>
        /// The items keyed by their key; a later item with the same key replaces an earlier one.
        /// </summary>
        public Dictionary<string, object> AsDictionary =>
            Items?.Where(i => i?.Key != null).GroupBy(i => i.Key).ToDictionary(g => g.Key, g => g.Last().Value);

        public MetadataSet(string name)
        {
            Name = name;
            Items = new();
        }

        public object Clone() => new MetadataSet(Name) { Items = Items?.Select(i => (MetadataItem)i?.Clone()).ToList() };
    }
}
