/*
 * Adds the library profile name and selection by name to the shared TProfileItem wrapper,
 * forwarding both to a Tekla LibraryProfileItem.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Catalogs;
using Tekla.Structures.Catalogs;

namespace QuavoRio.V2019i.Catalogs;

[Serializable]
public class TLibraryProfileItem : TProfileItem, ILibraryProfileItem, IProfileItem, ITekla
{
	public string ProfileName
	{
		get
		{
			if (obj == null)
			{
				return string.Empty;
			}
			return ((LibraryProfileItem)obj).ProfileName;
		}
		set
		{
			if (obj != null)
			{
				((LibraryProfileItem)obj).ProfileName = value;
			}
		}
	}

	public TLibraryProfileItem()
	{
		// The V2019i TProfileItem constructor assigns nothing, so this line supplies the wrapped
		// item.
		obj = new LibraryProfileItem();
	}

	public TLibraryProfileItem(object assembly)
		: base(assembly)
	{
	}

	public bool Select(string profileName)
	{
		return ((LibraryProfileItem)obj).Select(profileName);
	}
}
