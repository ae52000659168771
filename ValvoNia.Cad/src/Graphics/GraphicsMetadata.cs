/*
 * Holds graphics metadata as an ordered list of key/value items and offers dictionary-style
 * lookup, merging, cloning, text dumping and content equality over that list. All state lives in
 * one list of GraphicsMetadataItem, and every lookup scans it through Keys or ContainsKey, so each
 * operation is linear in the item count. Add keeps keys unique and drops null keys and empty
 * lists, and the copy constructor, Clone and both merge methods route through it. Id, Type and
 * Label read fixed keys through the indexer, fall back to alternatives and end with an empty
 * string.
 */
namespace ValvoNia.Cad.Graphics
{
	using System;

	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;
	using System.Diagnostics;
	using System.Xml.Serialization;

	[Serializable]
	[DebuggerDisplay("Nb. Keys={this.Keys?.Count} [Id={this.Id} Type={this.Type} Label={this.Label}]")]

	public class GraphicsMetadata : IDisposable, ICloneable, IEquatable<GraphicsMetadata>
	{
		#region Private Variables |=====================================================================================|
		// The Type values of scribing, marking and cut faces that ValvoNia.UI.Cad (181) colours; chosen after the
		// "HoleEntity" value it compares hole faces with.
		public const string ScribingType = "ScribingEntity";
		public const string MarkingType = "MarkingEntity";
		public const string CutType = "CutEntity";
		/// <summary>
		/// The only state; items stay in insertion order, and Keys[i] always matches Values[i],
		/// which the indexer relies on.
		/// </summary>
		private List<GraphicsMetadataItem> _items;
		#endregion //|Private Variables =================================================================================|

		#region Property Definition |===================================================================================|
		[XmlIgnore]
		public List<GraphicsMetadataItem> Values
		{
			get => _items;
			set => _items = value;
		}
		/// <summary>
		/// A new list is built on every access, so adding to it changes nothing; with null or empty
		/// Values it is an empty list, never null.
		/// </summary>
		[XmlIgnore]
		public List<string> Keys => Values?.Count > 0 ?
		Values?.Select(i => i.Key).ToList() : new List<string>();

		/// <summary>
		/// Tries the first key, then the fallback key; Convert.ToString turns a null value into an
		/// empty string, so a present key holding null also yields "".
		/// </summary>
		[XmlIgnore]
		public string Id => Keys.Contains(jm.fwd(9160)) ? Convert.ToString(this[jm.fwd(9160)]) :
		Keys.Contains(jm.fwd(8966)) ? Convert.ToString(this[jm.fwd(8966)]) : string.Empty;

		[XmlIgnore]
		public string Type => Keys.Contains(jm.fwd(8981)) ?
		Convert.ToString(this[jm.fwd(8981)]) : Keys.Contains(jm.fwd(9002)) ?
		Convert.ToString(this[jm.fwd(9002)]) : string.Empty;


		/// <summary>
		/// After the two fixed keys, falls back to the last key in insertion order that ends with
		/// the given suffix; with keys A+suffix then B+suffix, B's value is used.
		/// </summary>
		[XmlIgnore]
		public string Label => Keys.Contains(jm.fwd(8996)) ?
			Convert.ToString(this[jm.fwd(8996)]) : Keys.Contains(jm.fwd(9017)) ?
			Convert.ToString(this[jm.fwd(9017)]) :
			Keys.Where(k => k.EndsWith(jm.fwd(9015))).LastOrDefault() is string labelKey &&
			! string.IsNullOrEmpty(labelKey) ? Convert.ToString(this[labelKey]) : string.Empty;

		/// <summary>
		/// The getter returns null for a missing key, so missing and null-valued keys look the
		/// same; the setter silently ignores unknown keys, so only Add creates entries.
		/// </summary>
		[XmlIgnore]
		public object this[string key]
		{
			get
			{
				if (ContainsKey(key))
				{
					// IndexOf finds the first match, and that position is the same in Values
					// because Keys is projected from it in order.
					int index = Keys.IndexOf(key);
					if (index > -1)
						return Values[index].Value;
				}

				return null;
			}
			set
			{
				if (ContainsKey(key))
				{
					int index = Keys.IndexOf(key);
					if (index > -1)
						Values[index].Value = value;
				}
			}
		}
		#endregion //| Properties  ======================================================================================|

		#region Constructors |===========================================================================================|
		public GraphicsMetadata() => Values = new List<GraphicsMetadataItem>();

		/// <summary>
		/// Items are cloned and re-added through Add, so a key repeated in the source collapses to
		/// one item holding the last value, and empty-list values are dropped.
		/// </summary>
		public GraphicsMetadata(GraphicsMetadata source)
		{
			// If the source is null or has no items, Values is left as an empty list.
			Values = new List<GraphicsMetadataItem>();
			if (source != null)
			{
				if (source.Values?.Count > 0)
				{
					Values = new List<GraphicsMetadataItem>();
					foreach (var item in source.Values)
					{
						GraphicsMetadataItem clonedItem = (GraphicsMetadataItem)item.Clone();

						if (clonedItem.Key != null)
							Add(clonedItem.Key, clonedItem.Value);
					}
				}
			}
		}
		#endregion //|Constructors |==================================================================================|

		#region Public Method Implementation |===========================================================================|
		/// <summary>
		/// After Dispose, Values is null; Keys, ContainsKey, Remove, Dump and AsDictionary then
		/// behave as if empty.
		/// </summary>
		public virtual void Dispose() => Values = null;
		public virtual object Clone() => new GraphicsMetadata(this);

		public bool Equals(GraphicsMetadata other) => this == other;

		public override bool Equals(object other) => other is GraphicsMetadata &&
			this == (GraphicsMetadata)other;

		public override int GetHashCode() => base.GetHashCode();

		/// <summary>
		/// Compares contents: equal counts and every left item found in right; since Add keeps keys
		/// unique, order is ignored, e.g. {a:1,b:2} equals {b:2,a:1}, while {a:1} and {a:2} fail on
		/// Contains. Two instances with null Values are equal.
		/// </summary>
		public static bool operator ==(GraphicsMetadata left, GraphicsMetadata right)
		{
			if ((object)left == null && (object)right == null)
				return true;
			else if ((object)left == null)
				return false;
			else if ((object)right == null)
				return false;
			else if (left.Values?.Count != right.Values?.Count)
				return false;
			else if (left.Values?.Count > 0)
			{
				// Contains relies on the item == operator, which compares Key and Value with
				// object.Equals.
				foreach (var k in left.Values)
					if (!right.Values.Contains(k))
						return false;
			}
			return true;
		}

		public static bool operator !=(GraphicsMetadata left, GraphicsMetadata right) => !(left == right);



		/// <summary>
		/// Null keys are ignored, and so is any value that is an IList with zero elements (such as
		/// an empty array), even for an existing key, whose old value then stays; otherwise a new
		/// key is appended and an existing one is overwritten in place, keeping its position.
		/// </summary>
		public void Add(string key, object value)
		{
			if (
				key != null &&
			   !(value is IList && ((IList)value)?.Count <= 0)
				)
				if (!ContainsKey(key))
					Values.Add(new GraphicsMetadataItem(key, value));
				else
					this[key] = value;
		}
		/// <summary>
		/// Keys new to this instance go through Add, so empty lists are still skipped; existing
		/// keys keep their value unless overrideDuplicate is true, and then the indexer assigns
		/// directly, so an empty list does replace the value.
		/// </summary>
		public void Add(GraphicsMetadata otherMetadata, bool overrideDuplicate = false)
		{
			if (otherMetadata != null &&
				otherMetadata.Values?.Count > 0)
				foreach (var metadataItem in otherMetadata.Values)
					if (!ContainsKey(metadataItem.Key))
						Add(metadataItem.Key, metadataItem.Value);
					else
						if (overrideDuplicate == true)
						this[metadataItem.Key] = metadataItem.Value;
		}

		/// <summary>
		/// Only the first item with the key is removed; a missing key is a no-op.
		/// </summary>
		public void Remove(string key)
		{
			if (Values?.Count > 0)
			{
				var existing = Values
					.Where(i => i.Key == key)
					.FirstOrDefault();

				if (existing != null)
					Values.Remove(existing);
			}
		}

		/// <summary>
		/// String == is an ordinal, case-sensitive match; a null key matches items whose Key is
		/// null.
		/// </summary>
		public bool ContainsKey(string key)
		{
			if (Values?.Count > 0)
			{
				var matches = Values
					.Where(i => i.Key == key);

				if (matches != null &&
					matches.Count() > 0)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Needs unique, non-null keys in Values, because Dictionary.Add throws on a repeated or
		/// null key.
		/// </summary>
		public Dictionary<string, object> AsDictionary()
		{
			var data = new Dictionary<string, object>();
			if (Values?.Count > 0)
			{
				foreach (var entry in Values)
					data.Add(entry.Key, entry.Value);
			}
			return data;
		}

		/// <summary>
		/// One line per item in list order; a null value leaves the line ending right after the
		/// separator.
		/// </summary>
		public virtual string Dump()
		{
			var builder = new StringBuilder();
			if (Values?.Count > 0)
			{
				foreach (var entry in Values)
				{
					builder.AppendLine(entry.Key + jm.fwd(9011) +
					                   entry.Value?.ToString());
				}
			}
			return builder.ToString();
		}

		/// <summary>
		/// Matches keys that start with name followed by a fixed separator, so name must be a whole
		/// leading segment; a null or empty name returns the Values list itself, not a copy, so
		/// changing the result changes this metadata.
		/// </summary>
		public List<GraphicsMetadataItem> Search(string name)
		{
			if (!string.IsNullOrEmpty(name) == true)
				return Values.Where(v => v.Key.StartsWith(name + jm.fwd(22576))).ToList();

			return Values;
		}

		/// <summary>
		/// Unlike Add(other) with its default, existing keys are overwritten because Add
		/// overwrites; empty lists are still skipped, and values are passed without cloning, so
		/// both instances share the same references.
		/// </summary>
		public virtual void CopyFrom(GraphicsMetadata other)
		{
			if (other == null || other.Keys == null) return;
			foreach (var key in other.Keys)
			{
				Add(key, other[key]);
			}
		}


		#endregion //| Public Method Implementation  ====================================================================|
	}


	#region Types Definitions |======================================================================================|
	/// Metadata item
	[Serializable]
	[DebuggerDisplay("Key={this.Key} Value={this.Value}")]
	public class GraphicsMetadataItem : ICloneable, IEquatable<GraphicsMetadataItem>
	{
		#region Private Variables |=====================================================================================|
		/// <summary>
		/// Plain backing fields; no validation, so Key may be null or repeated when items are built
		/// directly.
		/// </summary>
		private string _key;
		private object _value;
		#endregion //|Private Variables =================================================================================|

		#region Property Definition |===================================================================================|
		/// The key
		public string Key { get => _key; set => _key = value; }

		/// <summary>
		/// Property value
		/// </summary>
		public object Value { get => _value; set => _value = value; }
		#endregion //| Properties  ======================================================================================|

		#region Constructors |===========================================================================================|
		public GraphicsMetadataItem(string key, object value)
		{
			Key = key;
			Value = value;
		}
		/// <summary>
		/// A null source leaves Key and Value null; a null Key becomes an empty string, and Value
		/// is cloned only when it is ICloneable, otherwise it is shared by reference.
		/// </summary>
		public GraphicsMetadataItem(GraphicsMetadataItem source)
		{
			if (source != null)
			{
				Key = source.Key != null ? (string)source.Key.Clone() : string.Empty;
				Value = source.Value == null || !(source.Value is ICloneable) ? source.Value : ((ICloneable)source.Value).Clone();
			}
		}
		#endregion //|Constructors |==================================================================================|

		#region Public Method Implementation |===========================================================================|

		// *** Interfaces ***
		public object Clone() => new GraphicsMetadataItem(this);

		// *** Object ***
		public bool Equals(GraphicsMetadataItem other) => this == other;

		public override bool Equals(object other) => other is GraphicsMetadataItem &&
			this == (GraphicsMetadataItem)other;

		public override int GetHashCode() => base.GetHashCode();

		/// <summary>
		/// Keys are compared ordinally and values with object.Equals, so boxed 5 equals boxed 5,
		/// but two separate List instances with the same elements are not equal.
		/// </summary>
		public static bool operator ==(GraphicsMetadataItem left, GraphicsMetadataItem right)
		{
			if ((object)left == null && (object)right == null)
				return true;
			else if ((object)left == null)
				return false;
			else if ((object)right == null)
				return false;
			else if (left.Key != right.Key || !object.Equals(left.Value, right.Value))
				return false;
			return true;
		}
		public static bool operator !=(GraphicsMetadataItem left, GraphicsMetadataItem right) => !(left == right);
		#endregion //| Public Method Implementation  ====================================================================|
	}


	#endregion //|Types Definitions =================================================================================|
}
