/*
 * Exposes a Tekla Structures CatalogHandler through the wrapper API. Each query calls the library
 * handler held in obj and wraps the result in the matching profile, material or bolt enumerator
 * wrapper. None of these calls checks obj for null, so obj must hold a CatalogHandler first.
 */
using QuavoRio.Api.Catalogs;
using System;

namespace QuavoRio.V2021.Catalogs
{
    [Serializable]
    public class TCatalogHandler : Api.Catalogs.TCatalogHandler
    {
        #region constructors

        /// <summary>
        /// The default constructor creates a library handler itself; the other constructor accepts
        /// one made elsewhere.
        /// </summary>
        public TCatalogHandler() { obj = new global::Tekla.Structures.Catalogs.CatalogHandler(); }

        public TCatalogHandler(object obj) : base(obj) { }
#endregion

        public override bool GetConnectionStatus()
        {
            return ((global::Tekla.Structures.Catalogs.CatalogHandler)obj).GetConnectionStatus();
        }

        public override IProfileItemEnumerator GetLibraryProfileItems()
        {

            // Each call builds a new enumerator wrapper object around whatever the library
            // returns.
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

        public override IBoltItemEnumerator GetBoltItems()
        {
            return new TBoltItemEnumerator(((global::Tekla.Structures.Catalogs.CatalogHandler)obj).GetBoltItems());
        }
    }
}
