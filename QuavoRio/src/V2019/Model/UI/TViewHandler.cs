/*
 * Exposes native Tekla view handling through the QuavoRio view handler: listing views by kind,
 * showing, hiding and redrawing one view, and setting a representation. Every method calls a
 * static ViewHandler member and none reads base.obj, so results do not depend on how the instance
 * was constructed.
 */
namespace QuavoRio.V2019.Model.UI
{
    using QuavoRio.Api.Model.UI;
    using System;

    [Serializable]
    public class TViewHandler : QuavoRio.Api.Model.UI.TViewHandler
    {
        public TViewHandler()
        {
            base.obj = new global::Tekla.Structures.Model.UI.ViewHandler();
        }

        public TViewHandler(object obj) : base(obj)
        {
        }

        public override IModelViewEnumerator GetAllViews()
        {
            // Each listing method returns a new TModelViewEnumerator around the native enumerator,
            // so items come out as the native enumerator yields them.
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
            // V must be non-null and wrap a native View, as ShowView and RedrawView also require;
            // each returns the native bool unchanged.
            return global::Tekla.Structures.Model.UI.ViewHandler.HideView((global::Tekla.Structures.Model.UI.View)V.Obj);
        }

        public override bool RedrawView(IView V)
        {
            return global::Tekla.Structures.Model.UI.ViewHandler.RedrawView((global::Tekla.Structures.Model.UI.View)V.Obj);
        }

        public override bool SetRepresentation(string Representation)
        {
            // The representation name is passed on as given, with no check here.
            return global::Tekla.Structures.Model.UI.ViewHandler.SetRepresentation(Representation);
        }

        public override bool ShowView(IView V)
        {
            return global::Tekla.Structures.Model.UI.ViewHandler.ShowView((global::Tekla.Structures.Model.UI.View)V.Obj);
        }
    }
}
