/*
 * Makes a Tekla Structures catalog bolt item usable through the QuavoRio.Api.Catalogs.TBoltItem
 * contract. Every member casts the held obj to global::Tekla.Structures.Catalogs.BoltItem and
 * forwards the call. While obj is null, the getters return an empty list, 0.0, an empty string or
 * BOLT_UNKNOWN, and the setters do nothing, so an unwrapped item reads as blank instead of
 * throwing. Type moves between the two enum types by member name, not by numeric value.
 */
using System;
using System.Collections.Generic;
using QuavoRio.Api.Catalogs;

namespace QuavoRio.V2020.Catalogs
{
	public class TBoltItem : QuavoRio.Api.Catalogs.TBoltItem
	{
		public override List<double> Lengths
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Catalogs.BoltItem)obj).Lengths;
				}
				// Each null read builds a new list, so a caller that adds to it changes no shared
				// state.
				return new List<double>();
			}
		}

		public override double Size
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Catalogs.BoltItem)obj).Size;
				}
				return 0.0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Catalogs.BoltItem)obj).Size = value;
				}
			}
		}

		public override string Standard
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Catalogs.BoltItem)obj).Standard;
				}
				return string.Empty;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Catalogs.BoltItem)obj).Standard = value;
				}
			}
		}

		public override BoltItemTypeEnum Type
		{
			get
			{
				if (obj != null)
				{
					// The Tekla value's member name is looked up and then parsed into the API
					// enum, so a Tekla member named X becomes the API member named X. Enum.Parse
					// throws if the API enum has no member of that name, or if GetName returns
					// null for an undefined value.
					return (BoltItemTypeEnum)Enum.Parse(typeof(BoltItemTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Catalogs.BoltItem.BoltItemTypeEnum), ((global::Tekla.Structures.Catalogs.BoltItem)obj).Type));
				}
				return BoltItemTypeEnum.BOLT_UNKNOWN;
			}
			set
			{
				// This is the reverse of the getter: the API member's name is parsed into the
				// Tekla enum, and the same exceptions apply when the names don't line up.
				if (obj != null)
				{
					((global::Tekla.Structures.Catalogs.BoltItem)obj).Type = (global::Tekla.Structures.Catalogs.BoltItem.BoltItemTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Catalogs.BoltItem.BoltItemTypeEnum), Enum.GetName(typeof(BoltItemTypeEnum), value));
				}
			}
		}

		public TBoltItem()
		{
			// The parameterless constructor wraps a new, empty Tekla bolt item, so the null
			// fallbacks apply only to instances built from a null object.
			obj = new global::Tekla.Structures.Catalogs.BoltItem();
		}

		public TBoltItem(object obj)
			: base(obj)
		{
		}

		/// <summary>
		/// This method has no null guard, unlike the properties, so it needs a non-null obj;
		/// filename is passed by ref, so any value the wrapped call writes into it reaches the
		/// caller.
		/// </summary>
		public override bool ExportBoltStandard(ref string filename)
		{
			return ((global::Tekla.Structures.Catalogs.BoltItem)obj).ExportBoltStandard(ref filename);
		}
	}
}
