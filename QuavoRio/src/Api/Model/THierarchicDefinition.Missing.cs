using System.Collections;
using System;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class THierarchicDefinition
    {
        public virtual bool AddObjects(System.Collections.ArrayList Objects) => throw new NotSupportedException("THierarchicDefinition.AddObjects: the version's wrapper does this");
        public virtual bool RemoveObjects(System.Collections.ArrayList Objects) => throw new NotSupportedException("THierarchicDefinition.RemoveObjects: the version's wrapper does this");
    }
}
