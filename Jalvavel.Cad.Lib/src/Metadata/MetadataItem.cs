/*
 * Holds one key and its value, compared by key and by the value's own Equals. Clone copies the key
 * and the value reference, so a reference-type value is shared with the copy.
 */
namespace Jalvavel.Cad.Lib.Metadata
{
    public partial class MetadataItem : System.ICloneable, System.IEquatable<MetadataItem>
    {
        private string _key;

        private object _value;

        public string Key { get => this._key; set => this._key = value; }

        public object Value { get => this._value; set => this._value = value; }

        public MetadataItem(string key, object value)
        {
            Key = key;
            Value = value;
        }

        public MetadataItem(MetadataItem item) : this(item.Key, item.Value)
        {
        }

        public override bool Equals(object other)
        {
            if (other is null || !(other is MetadataItem))
            {
                return false;
            }

            return Equals(other as MetadataItem);
        }

        /// <summary>
        /// Multiplying by 397 and then XOR-ing mixes the two hashes. Items that are equal under
        /// Equals get equal hashes, because both the key and the value pass through their own
        /// Equals/GetHashCode.
        /// </summary>
        public override int GetHashCode() => unchecked(((Key?.GetHashCode() ?? 0) * 397) ^ (Value?.GetHashCode() ?? 0));

        public override string ToString() => $"Key={Key},Value={Value}";

        public bool Equals(MetadataItem other, double precision = 1e-6)
        {
            if (other == null) return false;

            if (this == other) return true;

            // Keys are compared as ordinal strings, and object.Equals treats two null values as
            // equal.
            if (this.Key == other.Key && object.Equals(this.Value, other.Value))
                return true;
            else
                return false;
        }

        public object Clone() => new MetadataItem(this);

        public bool Equals(MetadataItem other) => Equals(other, 1e-6);
    }
}
