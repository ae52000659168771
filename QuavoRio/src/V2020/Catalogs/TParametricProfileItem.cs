/*
 * Adds ProfilePrefix, a prefix lookup by subtype and a name-based Select on top of TProfileItem
 * for parametric profiles. It casts obj to the Tekla ParametricProfileItem. ProfilePrefix falls
 * back to empty and ignores writes while obj is null.
 */
using System;
using QuavoRio.Api.Catalogs;

namespace QuavoRio.V2020.Catalogs
{
	[Serializable]
	public class TParametricProfileItem : TProfileItem, IParametricProfileItem, IProfileItem, QuavoRio.Api.ITekla
	{
		public string ProfilePrefix
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Catalogs.ParametricProfileItem)obj).ProfilePrefix;
				}
				return string.Empty;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Catalogs.ParametricProfileItem)obj).ProfilePrefix = value;
				}
			}
		}

		public TParametricProfileItem()
		{
			obj = new global::Tekla.Structures.Catalogs.ParametricProfileItem();
		}

		public TParametricProfileItem(object assembly)
			: base(assembly)
		{
		}

		public string GetParametricProfilePrefix(int Subtype)
		{
			// This calls a static Tekla method, so it doesn't touch obj and works even when
			// nothing is wrapped; Subtype is passed on unchanged.
			return global::Tekla.Structures.Catalogs.ParametricProfileItem.GetParametricProfilePrefix(Subtype);
		}

		public bool Select(string ProfileName)
		{
			// This casts obj unguarded, so unlike the prefix lookup it needs a wrapped item.
			return ((global::Tekla.Structures.Catalogs.ParametricProfileItem)obj).Select(ProfileName);
		}
	}
}
