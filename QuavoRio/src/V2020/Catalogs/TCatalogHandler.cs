/*
 * Serves as the entry point to the catalogs. It wraps a Tekla CatalogHandler, which the
 * parameterless constructor creates new. Each item query calls the handler and wraps the result in
 * the matching enumerator wrapper (profile, material or bolt), whose Current yields the raw Tekla
 * items. None of the methods guards against a null obj.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Catalogs;

namespace QuavoRio.V2020.Catalogs
{
	[Serializable]
	public class TCatalogHandler : QuavoRio.Api.Catalogs.TCatalogHandler
	{
		public TCatalogHandler()
		{
			obj = new global::Tekla.Structures.Catalogs.CatalogHandler();
		}

		public TCatalogHandler(object obj)
			: base(obj)
		{
		}

		public override bool GetConnectionStatus()
		{
			return ((global::Tekla.Structures.Catalogs.CatalogHandler)obj).GetConnectionStatus();
		}

		public override IProfileItemEnumerator GetLibraryProfileItems()
		{
			// Library, plain and parametric profile queries all return the same
			// TProfileItemEnumerator wrapper type; only the wrapped Tekla enumerator differs.
			return new TProfileItemEnumerator(((global::Tekla.Structures.Catalogs.CatalogHandler)obj).GetLibraryProfileItems());
		}

		public override IProfileItemEnumerator GetProfileItems()
		{
			return new TProfileItemEnumerator(((global::Tekla.Structures.Catalogs.CatalogHandler)obj).GetProfileItems());
		}

		public override IProfileItemEnumerator GetParametricProfileItems()
		{
			return new TProfileItemEnumerator(((global::Tekla.Structures.Catalogs.CatalogHandler)obj).GetParametricProfileItems());
		}

		public override IMaterialItemEnumerator GetMaterialItems()
		{
			return new TMaterialItemEnumerator(((global::Tekla.Structures.Catalogs.CatalogHandler)obj).GetMaterialItems());
		}

		/// <summary>
		/// This is the only query whose result goes to TBoltItemEnumerator, and that enumerator's
		/// Current is what callers can then pass to TBoltItem(object).
		/// </summary>
		public override IBoltItemEnumerator GetBoltItems()
		{
			return new TBoltItemEnumerator(((global::Tekla.Structures.Catalogs.CatalogHandler)obj).GetBoltItems());
		}
	}
}
