using QuavoRio.Api.Geometry3d;
using System.Collections;
using System;

namespace QuavoRio.Api.Catalogs
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TLibraryProfileItem
    {
        public virtual bool Select(string profileName) => throw new NotSupportedException("TLibraryProfileItem.Select: the version's wrapper does this");
    }
}
