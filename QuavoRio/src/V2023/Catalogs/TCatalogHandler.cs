/*
 * Opens the library catalog and returns its contents through wrapper enumerators. The default
 * constructor creates a new library CatalogHandler. Each Get method wraps the library enumerator
 * it returns in a new TProfileItemEnumerator, TMaterialItemEnumerator or TBoltItemEnumerator.
 * Every method casts obj directly, so a handler built from a null object fails on its first call.
 */
using System;
using Tekla.Structures.Catalogs;
using Sys=QuavoRio.V2023;
using Api=QuavoRio.Api;

namespace QuavoRio.V2023.Catalogs
{
	/// <summary>
	/// Summary description for TCatalogHandler.
	/// </summary>
	[Serializable]
	public class TCatalogHandler
		: QuavoRio.Api.Catalogs.TCatalogHandler
	{
		public TCatalogHandler()
		{
			this.obj = new global::Tekla.Structures.Catalogs.CatalogHandler();
		}
		public TCatalogHandler(object obj)
			:base(obj)
		{
		}
		public override bool GetConnectionStatus()
		{
			return ((global::Tekla.Structures.Catalogs.CatalogHandler)this.obj).GetConnectionStatus();
		}
		/// <summary>
		/// The three profile methods return the same wrapper type; only the library call decides
		/// which profile items are listed.
		/// </summary>
		public override Api.Catalogs.IProfileItemEnumerator GetLibraryProfileItems()
		{
			return new TProfileItemEnumerator(((global::Tekla.Structures.Catalogs.CatalogHandler)this.obj).GetLibraryProfileItems());
		}
		public override Api.Catalogs.IProfileItemEnumerator GetProfileItems()
		{
			return new TProfileItemEnumerator(((global::Tekla.Structures.Catalogs.CatalogHandler)this.obj).GetProfileItems());
		}
		public override Api.Catalogs.IProfileItemEnumerator GetParametricProfileItems()
		{
			return new TProfileItemEnumerator(((global::Tekla.Structures.Catalogs.CatalogHandler)this.obj).GetParametricProfileItems());
		}
		public override Api.Catalogs.IMaterialItemEnumerator GetMaterialItems()
		{
			return new TMaterialItemEnumerator(((global::Tekla.Structures.Catalogs.CatalogHandler)this.obj).GetMaterialItems());
		}
		public override Api.Catalogs.IBoltItemEnumerator GetBoltItems()
		{
			return new TBoltItemEnumerator(((global::Tekla.Structures.Catalogs.CatalogHandler)this.obj).GetBoltItems());
		}
	}
}
