using QuavoRio.Api.Geometry3d;
using System.Collections;
using System.Linq;
using System;

namespace QuavoRio.Api.Catalogs
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TParametricProfileItem
    {
        public virtual string GetParametricProfilePrefix(int Subtype) => throw new NotSupportedException("TParametricProfileItem.GetParametricProfilePrefix: the version's wrapper does this");
        public virtual bool Select(string ProfileName) => throw new NotSupportedException("TParametricProfileItem.Select: the version's wrapper does this");
    }
}
