/*
 * Wraps a Tekla catalog BoltItem held in the inherited obj field and forwards each property and
 * call to it. When no item is wrapped, reads return empty defaults and writes are dropped.
 * ExportBoltStandard has no such check and needs an item.
 */
using System;
using System.Collections.Generic;
using QuavoRio.Api.Catalogs;
using Tekla.Structures.Catalogs;

namespace QuavoRio.V2019i.Catalogs;

public class TBoltItem : QuavoRio.Api.Catalogs.TBoltItem
{
	public override List<double> Lengths
	{
		get
		{
			// With no wrapped item this returns a new empty list rather than null, so callers can
			// iterate it directly.
			if (obj == null)
			{
				return new List<double>();
			}
			return ((BoltItem)obj).Lengths;
		}
	}

	public override double Size
	{
		get
		{
			if (obj == null)
			{
				return 0.0;
			}
			return ((BoltItem)obj).Size;
		}
		set
		{
			if (obj != null)
			{
				((BoltItem)obj).Size = value;
			}
		}
	}

	public override string Standard
	{
		get
		{
			if (obj == null)
			{
				return string.Empty;
			}
			return ((BoltItem)obj).Standard;
		}
		set
		{
			if (obj != null)
			{
				((BoltItem)obj).Standard = value;
			}
		}
	}

	public override BoltItemTypeEnum Type
	{
		get
		{
			if (obj == null)
			{
				return BoltItemTypeEnum.BOLT_UNKNOWN;
			}
			// Converts the Tekla bolt type to the API enum through Enum.GetName and Enum.Parse;
			// the setter converts the other way the same way.
			return (BoltItemTypeEnum)Enum.Parse(typeof(BoltItemTypeEnum), Enum.GetName(typeof(BoltItemTypeEnum), ((BoltItem)obj).Type));
		}
		set
		{
			if (obj != null)
			{
				((BoltItem)obj).Type = (BoltItem.BoltItemTypeEnum)Enum.Parse(typeof(BoltItem.BoltItemTypeEnum), Enum.GetName(typeof(BoltItem.BoltItemTypeEnum), value));
			}
		}
	}

	public TBoltItem()
	{
		obj = new BoltItem();
	}

	public TBoltItem(object obj)
		: base(obj)
	{
	}

	public override bool ExportBoltStandard(ref string filename)
	{
		// The filename is passed by reference, so any change the Tekla call makes to it reaches
		// the caller.
		return ((BoltItem)obj).ExportBoltStandard(ref filename);
	}
}
