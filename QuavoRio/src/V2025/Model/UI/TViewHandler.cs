/*
 * Gives the Api layer the host's view lists and the calls that show, hide and redraw views. Every
 * method calls a static ViewHandler member, so the host instance set by either constructor is
 * never read here. View lists come back as TModelViewEnumerator wrappers and the active view as a
 * TView. Views passed in are unwrapped through their Obj before the host call.
 */
using System;
using TS = Tekla.Structures.Model;

namespace QuavoRio.V2025.Model.UI
{
    [Serializable()]
    public class TViewHandler : Api.Model.UI.TViewHandler
    {
        #region constructors

        #region default constructor

        public TViewHandler()
        {
            this.obj = new TS.UI.ViewHandler();
        }

        #endregion

        public TViewHandler(object obj) : base(obj)
        {

        }

        #endregion

        #region public methods

        #region  gets the current active view

        public override Api.Model.UI.IView GetActiveView()
        {
            // Each call builds a new TView around whatever the host reports as the active view.
            return new TView(TS.UI.ViewHandler.GetActiveView());
        }
        
        #endregion

        #region gets all views

        public override Api.Model.UI.IModelViewEnumerator GetAllViews()
        {
            // Each list call wraps the enumerator the host returns, as the four list methods below
            // also do.
            return new TModelViewEnumerator(TS.UI.ViewHandler.GetAllViews());
        }

        #endregion

        #region gets all the permanent views

        public override Api.Model.UI.IModelViewEnumerator GetPermanentViews()
        {
            return new TModelViewEnumerator(TS.UI.ViewHandler.GetPermanentViews());
        }

        #endregion

        #region gets all the selected views

        public override Api.Model.UI.IModelViewEnumerator GetSelectedViews()
        {
            return new TModelViewEnumerator(TS.UI.ViewHandler.GetSelectedViews());
        }

        #endregion

        #region gets all temporary views

        public override Api.Model.UI.IModelViewEnumerator GetTemporaryViews()
        {
            return new TModelViewEnumerator(TS.UI.ViewHandler.GetTemporaryViews());
        }

        #endregion

        #region gets all the visible views

        public override Api.Model.UI.IModelViewEnumerator GetVisibleViews()
        {
            return new TModelViewEnumerator(TS.UI.ViewHandler.GetVisibleViews());
        }

        #endregion

        #region hides the given view

        public override bool HideView(Api.Model.UI.IView V)
        {
            // V must be non-null and its Obj must be a host View; otherwise this throws before the
            // host is called, as in RedrawView and ShowView.
            return TS.UI.ViewHandler.HideView((TS.UI.View)V.Obj);
        }

        #endregion

        #region redraws the given view

        public override bool RedrawView(Api.Model.UI.IView V)
        {
            return TS.UI.ViewHandler.RedrawView((TS.UI.View)V.Obj);
        }

        #endregion

        #region sets the model representation to be used

        public override bool SetRepresentation(string Representation)
        {
            // The representation name is passed to the host unchanged; the result is the host's
            // flag.
            return TS.UI.ViewHandler.SetRepresentation(Representation);
        }

        #endregion

        #region shows the given view

        public override bool ShowView(Api.Model.UI.IView V)
        {
            return TS.UI.ViewHandler.ShowView((TS.UI.View)V.Obj);
        }
        
        #endregion
        #endregion
    }
}
