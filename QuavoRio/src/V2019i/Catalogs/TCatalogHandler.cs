/*
 * Gives access to a Tekla CatalogHandler, either one it creates or one passed in, and hands out
 * its profile, material and bolt enumerators. Every query call wraps its result in a new API
 * enumerator. Items read from those enumerators are the Tekla objects themselves.
 */
using System;
using QuavoRio.Api.Catalogs;
using Tekla.Structures.Catalogs;

namespace QuavoRio.V2019i.Catalogs;

[Serializable]
public class TCatalogHandler : QuavoRio.Api.Catalogs.TCatalogHandler
{
	public TCatalogHandler()
	{
		obj = new CatalogHandler();
	}

	public TCatalogHandler(object obj)
		: base(obj)
	{
	}

	public override bool GetConnectionStatus()
	{
		return ((CatalogHandler)obj).GetConnectionStatus();
	}

	public override IProfileItemEnumerator GetLibraryProfileItems()
	{
		// All three profile queries return the same wrapper type; which items it yields depends
		// only on the Tekla call made.
		return new TProfileItemEnumerator(((CatalogHandler)obj).GetLibraryProfileItems());
	}

	public override IProfileItemEnumerator GetProfileItems()
	{
		return new TProfileItemEnumerator(((CatalogHandler)obj).GetProfileItems());
	}

	public override IProfileItemEnumerator GetParametricProfileItems()
	{
		return new TProfileItemEnumerator(((CatalogHandler)obj).GetParametricProfileItems());
	}

	public override IMaterialItemEnumerator GetMaterialItems()
	{
		return new TMaterialItemEnumerator(((CatalogHandler)obj).GetMaterialItems());
	}

	public override IBoltItemEnumerator GetBoltItems()
	{
		return new TBoltItemEnumerator(((CatalogHandler)obj).GetBoltItems());
	}
}
