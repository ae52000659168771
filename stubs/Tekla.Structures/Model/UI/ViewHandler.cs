// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model.UI
{

    /// <summary>The host's model views: those inserted in this process; shown ones are visible, the last shown is active.</summary>
    public class ViewHandler
    {
        private static readonly List<View> views = new List<View>();
        private static int lastId;
        private static View active;

        internal static bool Insert(View view)
        {
            view.Identifier = new Identifier(++lastId);
            views.Add(view);
            return true;
        }

        internal static bool Modify(View view)
        {
            int index = views.FindIndex(v => v.Identifier.ID == view.Identifier.ID);
            if (index < 0)
                return false;
            views[index] = view;
            return true;
        }

        internal static bool Delete(View view) { return views.RemoveAll(v => v.Identifier.ID == view.Identifier.ID) > 0; }

        internal static bool Select(View view) { return views.Exists(v => v.Identifier.ID == view.Identifier.ID); }

        public static View GetActiveView() { return active; }
        public static ModelViewEnumerator GetAllViews() { return new ModelViewEnumerator(views); }
        public static ModelViewEnumerator GetPermanentViews() { return new ModelViewEnumerator(views.FindAll(v => !string.IsNullOrEmpty(v.Name))); }
        public static ModelViewEnumerator GetTemporaryViews() { return new ModelViewEnumerator(views.FindAll(v => string.IsNullOrEmpty(v.Name))); }
        public static ModelViewEnumerator GetVisibleViews() { return new ModelViewEnumerator(views.FindAll(v => v.Visible)); }
        public static ModelViewEnumerator GetSelectedViews() { return new ModelViewEnumerator(active == null ? new List<View>() : new List<View> { active }); }

        public static bool ShowView(View View)
        {
            if (!Select(View))
                return false;
            View.Visible = true;
            active = View;
            return true;
        }

        public static bool HideView(View View)
        {
            if (!Select(View))
                return false;
            View.Visible = false;
            if (active == View)
                active = null;
            return true;
        }

        /// <summary>Nothing is drawn: a view that exists is "redrawn".</summary>
        public static bool RedrawView(View View) { return Select(View); }

        /// <summary>Representations are files of the host; the stand-in has none to apply.</summary>
        public static bool SetRepresentation(string Representation) { return false; }
    }
}
