using System.Collections;
using System;

namespace QuavoRio.Api.Filtering
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TFilter
    {
        public virtual string CreateFile(FilterExpressionFileType FilterExpressionFileType, string FullFileName) => throw new NotSupportedException("TFilter.CreateFile: the version's wrapper does this");
    }
}
