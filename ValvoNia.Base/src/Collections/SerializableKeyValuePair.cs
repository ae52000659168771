using System;

namespace ValvoNia.Base.Collections
{
    /// <summary>
    /// A key and its value that the XML serializer can write and read back (KeyValuePair has no setters, so it
    /// cannot): option lists keep one per enum member, such as a maximum size or a flag.
    /// </summary>
    [Serializable]
    public class SerializableKeyValuePair<TKey, TValue>
    {
        public SerializableKeyValuePair()
        {
        }

        public SerializableKeyValuePair(TKey key, TValue value)
        {
            Key = key;
            Value = value;
        }

        public TKey Key { get; set; }

        public TValue Value { get; set; }
    }
}
