using System.Collections;
using System;

namespace QuavoRio.Api.Model.UI
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TModelObjectSelector
    {
        public virtual IModelObjectEnumerator GetSelectedObjects() => throw new NotSupportedException("TModelObjectSelector.GetSelectedObjects: the version's wrapper does this");
        public virtual bool Select(ArrayList ModelObjects) => throw new NotSupportedException("TModelObjectSelector.Select: the version's wrapper does this");
    }
}
