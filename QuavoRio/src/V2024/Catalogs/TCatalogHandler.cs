/*
 * Wraps a catalog CatalogHandler and turns each of its item lists into the matching Api enumerator
 * wrapper, so callers iterate profiles, materials and bolts through the T enumerator types. The
 * parameterless constructor creates a new handler, and the other wraps an existing one. No member
 * checks obj for null.
 */
using System;
using global::Tekla.Structures.Catalogs;

namespace QuavoRio.V2024.Catalogs
{
    [Serializable]
    public class TCatalogHandler : Api.Catalogs.TCatalogHandler
    {
        public TCatalogHandler() => this.obj = (object)new global::Tekla.Structures.Catalogs.CatalogHandler();

        public TCatalogHandler(object obj)
            : base(obj)
        {
        }

        public override bool GetConnectionStatus() => ((CatalogHandler)this.obj).GetConnectionStatus();

        /// <summary>
        /// Library, ordinary and parametric profile lists all share TProfileItemEnumerator. Each
        /// call asks the handler again and wraps the result in a new wrapper.
        /// </summary>
        public override Api.Catalogs.IProfileItemEnumerator GetLibraryProfileItems() => (Api.Catalogs.IProfileItemEnumerator)new TProfileItemEnumerator((object)((CatalogHandler)this.obj).GetLibraryProfileItems());

        public override Api.Catalogs.IProfileItemEnumerator GetProfileItems() => (Api.Catalogs.IProfileItemEnumerator)new TProfileItemEnumerator((object)((CatalogHandler)this.obj).GetProfileItems());

        public override Api.Catalogs.IProfileItemEnumerator GetParametricProfileItems() => (Api.Catalogs.IProfileItemEnumerator)new TProfileItemEnumerator((object)((CatalogHandler)this.obj).GetParametricProfileItems());

        public override Api.Catalogs.IMaterialItemEnumerator GetMaterialItems() => (Api.Catalogs.IMaterialItemEnumerator)new TMaterialItemEnumerator((object)((CatalogHandler)this.obj).GetMaterialItems());

        public override Api.Catalogs.IBoltItemEnumerator GetBoltItems() => (Api.Catalogs.IBoltItemEnumerator)new TBoltItemEnumerator((object)((CatalogHandler)this.obj).GetBoltItems());
    }
}
