/*
 * Exposes the host Tekla.Structures ViewHandler's static view queries and view commands through
 * the wrapper interface. Enumerations come back as TModelViewEnumerator, and view arguments are
 * unwrapped to host View objects.
 */
namespace QuavoRio.V2019i.Model.UI
{
    using QuavoRio.Api;
    using QuavoRio.Api.Model.UI;
    using System;

    [Serializable]
    public class TViewHandler : QuavoRio.Api.Model.UI.TViewHandler
    {
        public TViewHandler()
        {
            // A host handler is created and kept in obj, but the methods below call static host
            // members and never read obj.
            this.obj = new global::Tekla.Structures.Model.UI.ViewHandler();
        }

        public TViewHandler(object obj) : base(obj)
        {
        }

        public override IModelViewEnumerator GetAllViews()
        {
            // Each query runs at call time and returns a new wrapper around the host enumerator,
            // whose items are host View objects.
            return new TModelViewEnumerator(global::Tekla.Structures.Model.UI.ViewHandler.GetAllViews());
        }

        public override IModelViewEnumerator GetPermanentViews()
        {
            return new TModelViewEnumerator(global::Tekla.Structures.Model.UI.ViewHandler.GetPermanentViews());
        }

        public override IModelViewEnumerator GetSelectedViews()
        {
            return new TModelViewEnumerator(global::Tekla.Structures.Model.UI.ViewHandler.GetSelectedViews());
        }

        public override IModelViewEnumerator GetTemporaryViews()
        {
            return new TModelViewEnumerator(global::Tekla.Structures.Model.UI.ViewHandler.GetTemporaryViews());
        }

        public override IModelViewEnumerator GetVisibleViews()
        {
            return new TModelViewEnumerator(global::Tekla.Structures.Model.UI.ViewHandler.GetVisibleViews());
        }

        public override bool HideView(IView V)
        {
            // V must be non-null and must wrap a host View; HideView, RedrawView and ShowView
            // return the host's flag.
            return global::Tekla.Structures.Model.UI.ViewHandler.HideView((global::Tekla.Structures.Model.UI.View) V.Obj);
        }

        public override bool RedrawView(IView V)
        {
            return global::Tekla.Structures.Model.UI.ViewHandler.RedrawView((global::Tekla.Structures.Model.UI.View) V.Obj);
        }

        public override bool SetRepresentation(string Representation)
        {
            // Representation is passed to the host as given, with no check here.
            return global::Tekla.Structures.Model.UI.ViewHandler.SetRepresentation(Representation);
        }

        public override bool ShowView(IView V)
        {
            return global::Tekla.Structures.Model.UI.ViewHandler.ShowView((global::Tekla.Structures.Model.UI.View) V.Obj);
        }
    }
}
