using System.Collections;
using System;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TBaseWeld
    {
        public virtual System.Collections.ArrayList GetWeldGeometries() => throw new NotSupportedException("TBaseWeld.GetWeldGeometries: the version's wrapper does this");
        public virtual int WeldNumber => throw new NotSupportedException("TBaseWeld.WeldNumber: the version's wrapper does this");
    }
}
