using System.Collections;
using System;

namespace QuavoRio.Api.Model.UI
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TViewHandler
    {
        public virtual IView GetActiveView() => throw new NotSupportedException("TViewHandler.GetActiveView: the version's wrapper does this");
        public virtual IModelViewEnumerator GetAllViews() => throw new NotSupportedException("TViewHandler.GetAllViews: the version's wrapper does this");
        public virtual IModelViewEnumerator GetPermanentViews() => throw new NotSupportedException("TViewHandler.GetPermanentViews: the version's wrapper does this");
        public virtual IModelViewEnumerator GetSelectedViews() => throw new NotSupportedException("TViewHandler.GetSelectedViews: the version's wrapper does this");
        public virtual IModelViewEnumerator GetTemporaryViews() => throw new NotSupportedException("TViewHandler.GetTemporaryViews: the version's wrapper does this");
        public virtual IModelViewEnumerator GetVisibleViews() => throw new NotSupportedException("TViewHandler.GetVisibleViews: the version's wrapper does this");
        public virtual bool HideView(IView V) => throw new NotSupportedException("TViewHandler.HideView: the version's wrapper does this");
        public virtual bool RedrawView(IView V) => throw new NotSupportedException("TViewHandler.RedrawView: the version's wrapper does this");
        public virtual bool SetRepresentation(string Representation) => throw new NotSupportedException("TViewHandler.SetRepresentation: the version's wrapper does this");
        public virtual bool ShowView(IView V) => throw new NotSupportedException("TViewHandler.ShowView: the version's wrapper does this");
    }
}
