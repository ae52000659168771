/*
 * Keeps an ordered list of named metadata sets and treats them as one flat key/value view. Add,
 * Remove and Contains all match sets by exact name, and Add keeps names non-empty and unique.
 * AsDictionary flattens every set into "SetName::ItemKey" entries, and both Dump and Equals work
 * from that flattened view. Clone goes through the copy constructor, which clones each set and
 * re-adds it through Add.
 */
namespace Jalvavel.Cad.Lib.Metadata
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    public class Metadata : System.ICloneable, System.IEquatable<Metadata>
    {
        private List<MetadataSet> _sets;

        public List<MetadataSet> Sets { get => this._sets; set => this._sets = value; }

        /// <summary>
        /// Names come back in list order, which Equals relies on when it compares two instances.
        /// </summary>
        public List<string> SetNames {
            get {
                if (Sets != null && Sets.Count > 0)
                {
                    return Sets.Select(i => i.Name).ToList();
                }

                return new();
            }
        }

        /// <summary>
        /// Missing values are stored as string.Empty. Dictionary.Add throws if two sets yield the
        /// same composite key, for example two sets named "A" placed into Sets directly rather than
        /// through Add.
        /// </summary>
        public Dictionary<string, object> AsDictionary {
            get {
                Dictionary<string, object> result = new();

                if (Sets != null && Sets.Count > 0)
                {
                    foreach (MetadataSet i in Sets)
                    {
                        foreach (KeyValuePair<string, object> o in i.AsDictionary ?? new())
                        {
                            result.Add($"{i.Name}::{o.Key}", o.Value ?? string.Empty);
                        }
                    }
                }

                return result;
            }
        }

        public Metadata()
        {
            Sets = new();
        }

        /// <summary>
        /// Sets cloned with a null Name or null Items are dropped. Any others still pass through
        /// Add's checks on name and duplicates.
        /// </summary>
        public Metadata(Metadata data) : this()
        {
            if (data != null && data.Sets != null)
            {
                Sets = new();

                if (data.Sets != null && data.Sets.Count > 0)
                {
                    foreach (MetadataSet i in data.Sets)
                    {
                        MetadataSet set = (MetadataSet)i.Clone();

                        if (set.Name != null && set.Items != null)
                        {
                            Add(set);
                        }
                    }
                }
            }
        }

        public static bool operator ==(Metadata left, Metadata right)
        {
            if (left is null)
            {
                return right is null;
            }

            if (right is null)
            {
                return false;
            }

            return left.Equals(right);
        }

        public static bool operator !=(Metadata left, Metadata right) => !(left == right);

        public override bool Equals(object other)
        {
            if (other is null || !(other is Metadata))
            {
                return false;
            }

            return Equals(other as Metadata);
        }

        /// <summary>
        /// Only set names feed the hash, so equal instances (which must have the same names in the
        /// same order) hash alike. For example, the single name "A" gives 17*31 + hash("A").
        /// </summary>
        public override int GetHashCode() => SetNames.Aggregate(17, (h, n) => unchecked(h * 31 + (n?.GetHashCode() ?? 0)));

        public override string ToString() => $"Sets={Sets}";

        /// <summary>
        /// Writes one line per flattened entry, in the form "Set::Key:value".
        /// </summary>
        public string Dump()
        {
            StringBuilder sb = new();

            Dictionary<string, object> d = AsDictionary;
            if (d != null && d.Count > 0)
            {
                foreach (string key in d.Keys)
                {
                    sb.AppendLine($"{key}:{d[key]}");
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// A null set, an empty name or a name that is already present is ignored without error.
        /// </summary>
        public void Add(MetadataSet set)
        {
            if (set != null && !string.IsNullOrEmpty(set.Name))
            {
                if (!Contains(set.Name))
                {
                    Sets.Add(set);
                }
            }
        }

        public void Remove(string name)
        {
            if (Sets != null && Sets.Count > 0)
            {
                // Only the first set with that name is removed.
                MetadataSet set = Sets.Where(i => i.Name == name).FirstOrDefault();
                if (set != null)
                {
                    Sets.Remove(set);
                }
            }
        }

        public bool Contains(string name)
        {
            if (Sets != null && Sets.Count > 0)
            {
                IEnumerable<MetadataSet> v = Sets.Where(i => i.Name == name);
                if (v != null)
                {
                    if (v != null)
                    {
                        return v.Count() > 0;
                    }
                }
            }

            return false;
        }

        public object Clone() => new Metadata(this);

        public bool Equals(Metadata other)
        {
            if (other is null) return false;

            if (ReferenceEquals(this, other)) return true;

            // The counts and the ordered names must match before any values are compared. Because
            // AsDictionary turns null into string.Empty, an item value of null equals an item
            // value of "".
            if (Sets?.Count == other.Sets?.Count && SetNames.SequenceEqual(other.SetNames))
            {
                Dictionary<string, object> a = AsDictionary, b = other.AsDictionary;
                return a.Count == b.Count && a.All(p => b.TryGetValue(p.Key, out object v) && object.Equals(p.Value, v));
            }
            else
                return false;
        }
    }
}
