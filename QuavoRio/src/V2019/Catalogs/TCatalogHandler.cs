/*
 * Wraps the Tekla 2019 CatalogHandler and hands out its catalog enumerations as neutral enumerator
 * wrappers. Each Get method queries the underlying handler and wraps the returned Tekla enumerator
 * in a new TProfileItemEnumerator, TMaterialItemEnumerator or TBoltItemEnumerator, so every call
 * starts a separate enumeration. Nothing here checks GetConnectionStatus before a query; each
 * method casts and calls the wrapped handler directly.
 */
using System;
using System.Windows.Forms;

using QuavoRio.Api.Catalogs;

namespace QuavoRio.V2019.Catalogs
{
    #region TCatalogHandler Object
    [Serializable]
    public class TCatalogHandler : QuavoRio.Api.Catalogs.TCatalogHandler
    {
        #region Constructor & Destructor   
        /// <summary>
        /// Creates its own Tekla handler, so callers need no existing object before using the Get
        /// methods.
        /// </summary>
        public TCatalogHandler() : base() { this.obj = new global::Tekla.Structures.Catalogs.CatalogHandler(); }

        public TCatalogHandler(object obj) : base(obj) { }
        #endregion
        #region Methods
        public override bool GetConnectionStatus()
        {
            return ((global::Tekla.Structures.Catalogs.CatalogHandler)this.obj).GetConnectionStatus();
        }
        
        public override IProfileItemEnumerator GetLibraryProfileItems()
        {
            // All three profile queries return the same wrapper type. Which Tekla list is read
            // depends only on the method called, not on the wrapper.
            return new QuavoRio.V2019.Catalogs.TProfileItemEnumerator(((global::Tekla.Structures.Catalogs.CatalogHandler)this.obj).GetLibraryProfileItems());
        }
        
        public override IProfileItemEnumerator GetProfileItems()
        {
            return new QuavoRio.V2019.Catalogs.TProfileItemEnumerator(((global::Tekla.Structures.Catalogs.CatalogHandler)this.obj).GetProfileItems());
        }
        
        public override IProfileItemEnumerator GetParametricProfileItems()
        {
            return new QuavoRio.V2019.Catalogs.TProfileItemEnumerator(((global::Tekla.Structures.Catalogs.CatalogHandler)this.obj).GetParametricProfileItems());
        }
        
        public override IMaterialItemEnumerator GetMaterialItems()
        {
            return new QuavoRio.V2019.Catalogs.TMaterialItemEnumerator(((global::Tekla.Structures.Catalogs.CatalogHandler)this.obj).GetMaterialItems());
        }
        
        public override IBoltItemEnumerator GetBoltItems()
        {
            // With nothing wrapped, this and the other Get methods throw NullReferenceException
            // before any wrapper is built.
            return new QuavoRio.V2019.Catalogs.TBoltItemEnumerator(((global::Tekla.Structures.Catalogs.CatalogHandler)this.obj).GetBoltItems());
        }
        #endregion
	}
    #endregion
}
