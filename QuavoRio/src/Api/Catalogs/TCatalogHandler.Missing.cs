using System.Collections;
using System;

namespace QuavoRio.Api.Catalogs
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TCatalogHandler
    {
        public virtual IBoltItemEnumerator GetBoltItems() => throw new NotSupportedException("TCatalogHandler.GetBoltItems: the version's wrapper does this");
        public virtual bool GetConnectionStatus() => throw new NotSupportedException("TCatalogHandler.GetConnectionStatus: the version's wrapper does this");
        public virtual IProfileItemEnumerator GetLibraryProfileItems() => throw new NotSupportedException("TCatalogHandler.GetLibraryProfileItems: the version's wrapper does this");
        public virtual IMaterialItemEnumerator GetMaterialItems() => throw new NotSupportedException("TCatalogHandler.GetMaterialItems: the version's wrapper does this");
        public virtual IProfileItemEnumerator GetParametricProfileItems() => throw new NotSupportedException("TCatalogHandler.GetParametricProfileItems: the version's wrapper does this");
        public virtual IProfileItemEnumerator GetProfileItems() => throw new NotSupportedException("TCatalogHandler.GetProfileItems: the version's wrapper does this");
    }
}
