/*
 * Forwards view management to the static methods of Tekla's ViewHandler. Each query wraps Tekla's
 * view enumerator in a new TModelViewEnumerator. Show, hide and redraw unwrap a view wrapper into
 * a Tekla View.
 */
using System;

namespace QuavoRio.V2021.Model.UI
{
    [Serializable]
    public class TViewHandler : Api.Model.UI.TViewHandler
    {
        public TViewHandler()
        {
            // Creates a ViewHandler instance, though every method below calls static members and
            // none reads obj.
            obj = new global::Tekla.Structures.Model.UI.ViewHandler();
        }

        public TViewHandler(object obj) : base(obj)
        {
        }

        public override Api.Model.UI.IModelViewEnumerator GetAllViews()
        {
            // Each call wraps a new Tekla enumerator, and the items it yields are Tekla Views, not
            // TView wrappers.
            return new TModelViewEnumerator(global::Tekla.Structures.Model.UI.ViewHandler.GetAllViews());
        }

        public override Api.Model.UI.IModelViewEnumerator GetPermanentViews()
        {
            return new TModelViewEnumerator(global::Tekla.Structures.Model.UI.ViewHandler.GetPermanentViews());
        }

        public override Api.Model.UI.IModelViewEnumerator GetSelectedViews()
        {
            // What this returns depends on which views are selected when it is called.
            return new TModelViewEnumerator(global::Tekla.Structures.Model.UI.ViewHandler.GetSelectedViews());

        }

        public override Api.Model.UI.IModelViewEnumerator GetTemporaryViews()
        {
            return new TModelViewEnumerator(global::Tekla.Structures.Model.UI.ViewHandler.GetTemporaryViews());
        }

        public override Api.Model.UI.IModelViewEnumerator GetVisibleViews()
        {
            return new TModelViewEnumerator(global::Tekla.Structures.Model.UI.ViewHandler.GetVisibleViews());
        }

        public override bool HideView(Api.Model.UI.IView V)
        {
            // V must wrap a Tekla View, and a null V throws when Obj is read. ShowView and
            // RedrawView have the same requirement.
            return global::Tekla.Structures.Model.UI.ViewHandler.HideView((global::Tekla.Structures.Model.UI.View)V.Obj);
        }

        public override bool RedrawView(Api.Model.UI.IView V)
        {
            return global::Tekla.Structures.Model.UI.ViewHandler.RedrawView((global::Tekla.Structures.Model.UI.View)V.Obj);
        }

        public override bool SetRepresentation(string Representation)
        {
            // The representation name goes to Tekla unchanged, and Tekla's success flag is
            // returned.
            return global::Tekla.Structures.Model.UI.ViewHandler.SetRepresentation(Representation);
        }

        public override bool ShowView(Api.Model.UI.IView V)
        {
            return global::Tekla.Structures.Model.UI.ViewHandler.ShowView((global::Tekla.Structures.Model.UI.View)V.Obj);
        }
    }
}
