/*
 * Wraps a Tekla catalog MaterialItem behind QuavoRio.Api.Catalogs.TMaterialItem. While obj is
 * null, MaterialName reads empty, Type reads MATERIAL_UNKNOWN and both setters do nothing. The
 * parameterless constructor wraps a new Tekla material item. Select(string) forwards to the
 * wrapped item and needs a non-null obj.
 */
using System;
using QuavoRio.Api.Catalogs;

namespace QuavoRio.V2020.Catalogs
{
	[Serializable]
	public class TMaterialItem : QuavoRio.Api.Catalogs.TMaterialItem
	{
		public override string MaterialName
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Catalogs.MaterialItem)obj).MaterialName;
				}
				// An empty string here means nothing is wrapped; a wrapped item's name comes
				// straight from Tekla.
				return string.Empty;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Catalogs.MaterialItem)obj).MaterialName = value;
				}
			}
		}

		public override MaterialItemTypeEnum Type
		{
			get
			{
				if (obj != null)
				{
					return (MaterialItemTypeEnum)Enum.Parse(typeof(MaterialItemTypeEnum), Enum.GetName(typeof(MaterialItemTypeEnum), ((global::Tekla.Structures.Catalogs.MaterialItem)obj).Type));
				}
				return MaterialItemTypeEnum.MATERIAL_UNKNOWN;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Catalogs.MaterialItem)obj).Type = (global::Tekla.Structures.Catalogs.MaterialItem.MaterialItemTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Catalogs.MaterialItem.MaterialItemTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Catalogs.MaterialItem.MaterialItemTypeEnum), value));
				}
			}
		}

		public TMaterialItem()
		{
			obj = new global::Tekla.Structures.Catalogs.MaterialItem();
		}

		public TMaterialItem(object obj)
			: base(obj)
		{
		}

		public override bool Select(string materialName)
		{
			// The bool passes through from the wrapped Select; with no null guard, a null obj
			// throws here rather than returning false.
			return ((global::Tekla.Structures.Catalogs.MaterialItem)obj).Select(materialName);
		}
	}
}
