/*
 * Adds the profile prefix and selection by name to the shared TProfileItem wrapper, forwarding
 * both to a Tekla ParametricProfileItem.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Catalogs;
using Tekla.Structures.Catalogs;

namespace QuavoRio.V2019i.Catalogs;

[Serializable]
public class TParametricProfileItem : TProfileItem, IParametricProfileItem, IProfileItem, ITekla
{
	public string ProfilePrefix
	{
		get
		{
			if (obj == null)
			{
				return string.Empty;
			}
			return ((ParametricProfileItem)obj).ProfilePrefix;
		}
		set
		{
			if (obj != null)
			{
				((ParametricProfileItem)obj).ProfilePrefix = value;
			}
		}
	}

	public TParametricProfileItem()
	{
		obj = new ParametricProfileItem();
	}

	public TParametricProfileItem(object assembly)
		: base(assembly)
	{
	}

	public string GetParametricProfilePrefix(int Subtype)
	{
		// This is a static Tekla call that ignores obj, so it works even when no item is wrapped.
		return ParametricProfileItem.GetParametricProfilePrefix(Subtype);
	}

	public bool Select(string ProfileName)
	{
		return ((ParametricProfileItem)obj).Select(ProfileName);
	}
}
