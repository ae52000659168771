/*
 * Wraps a Tekla MaterialItem: the name and type are read and written through it, and Select looks
 * a material up by name. Reads give empty or unknown defaults and writes are dropped when no item
 * is wrapped. Type values pass between the API and Tekla enums through Enum.GetName and
 * Enum.Parse.
 */
using System;
using QuavoRio.Api.Catalogs;
using Tekla.Structures.Catalogs;

namespace QuavoRio.V2019i.Catalogs;

[Serializable]
public class TMaterialItem : QuavoRio.Api.Catalogs.TMaterialItem
{
	public override string MaterialName
	{
		get
		{
			if (obj == null)
			{
				return string.Empty;
			}
			return ((MaterialItem)obj).MaterialName;
		}
		set
		{
			if (obj != null)
			{
				((MaterialItem)obj).MaterialName = value;
			}
		}
	}

	public override MaterialItemTypeEnum Type
	{
		get
		{
			if (obj == null)
			{
				return MaterialItemTypeEnum.MATERIAL_UNKNOWN;
			}
			return (MaterialItemTypeEnum)Enum.Parse(typeof(MaterialItemTypeEnum), Enum.GetName(typeof(MaterialItemTypeEnum), ((MaterialItem)obj).Type));
		}
		set
		{
			if (obj != null)
			{
				((MaterialItem)obj).Type = (MaterialItem.MaterialItemTypeEnum)Enum.Parse(typeof(MaterialItem.MaterialItemTypeEnum), Enum.GetName(typeof(MaterialItem.MaterialItemTypeEnum), value));
			}
		}
	}

	public TMaterialItem()
	{
		obj = new MaterialItem();
	}

	public TMaterialItem(object obj)
		: base(obj)
	{
	}

	public override bool Select(string materialName)
	{
		// Returns the Tekla Select result unchanged, and casts obj without a null check.
		return ((MaterialItem)obj).Select(materialName);
	}
}
