using System.Collections.Generic;
using System.Collections;
using System;

namespace QuavoRio.Api.Catalogs
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TBoltItem
    {
        public virtual bool ExportBoltStandard(ref string filename) => throw new NotSupportedException("TBoltItem.ExportBoltStandard: the version's wrapper does this");
    }
}
