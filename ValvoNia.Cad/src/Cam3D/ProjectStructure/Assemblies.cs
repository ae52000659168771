/*
 * Keeps a list of Assembly items with deep copying, lookup by reference or by name, and one cached
 * AssembliesView. Both GetView overloads share the view field and rebuild it when its filter state
 * differs from the request. The GetViewList overloads go through them, SetViewList replaces the
 * cache, and Dispose releases the view before the base list.
 */
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    public class Assemblies : Cam3DList<Assembly>, ICam3DListView<AssembliesView, AssemblyView>, ICam3DItem
    {
        #region Properties

        public override List<Assembly> Items
        {
            get
            {
                // Builds a new List each call, so adding to or removing from the returned list
                // leaves this collection unchanged.
                return new List<Assembly>(this);
            }
        }

        #endregion
        #region Constructors

        public Assemblies()
            : base(ItemType.Assembly)
        {
        }

        // Copies
        public Assemblies(Assemblies clone)
            : base(clone)
        {

            // Each element is cloned, so the copy holds its own Assembly instances rather than
            // sharing the source's.
            for (int i = 0; i < clone.Count; i++)
                Add((Assembly)clone[i].Clone());
        }

        #endregion
        #region Clone

        public override object Clone()
        {
            return new Assemblies(this);
        }

        #endregion
        #region Dispose
        private AssembliesView view;
        public override void Dispose()
        {
            // Clearing the field after disposal makes a later GetView build a fresh view.
            if (view != null)
                view.Dispose();
            view = null;

            base.Dispose();
        }
        #endregion

        #region Methods

        public Assembly FindItem(Assembly assembly)
        {
            foreach (Assembly item in this)
            {
                if (item == assembly)
                    return item;
            }
            return null;
        }

        public Assembly FindByName(string assemblyName)
        {
            foreach (Assembly item in this)
            {
                // Returns the first match in list order, so later items with the same name are
                // never returned.
                if (item.Name == assemblyName)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Easy lookup of an assembly in this list by the project and assembly name.
        /// </summary>
        /// <param name="projectName">The parent project name.</param>
        /// <param name="assemblyName">The name of the assembly.</param>
        /// <returns>The assembly of that name, from that project, or null if it can't be found.</returns>
        public Assembly FindByName(string projectName, string assemblyName)
        {
            // A null or empty project name falls back to the name-only lookup, which ignores the
            // project.
            if (string.IsNullOrEmpty(projectName))
                return FindByName(assemblyName);

            foreach (Assembly item in this)
            {
                if (item.Name == assemblyName)
                    if (item.GetProject() != null)
                        if (item.GetProject().Name == projectName)
                            return item;
            }
            return null;
        }

        public AssembliesView GetView()
        {
            // A cached filtered view is replaced with an unfiltered one, so GetView("x") followed
            // by GetView() drops the "x" view.
            if (view == null)
                view = new AssembliesView(this, "");
            else if (view.IsFiltered)
                view = new AssembliesView(this, "");
            return view;
        }

        public AssembliesView GetView(string filter)
        {
            // The cache is reused only when it is filtered by the same text: cached "a" with
            // request "a" is returned as is, while a request for "b" builds a new view.
            if (view == null)
                view = new AssembliesView(this, filter);
            else if (!view.IsFiltered)
                view = new AssembliesView(this, filter);
            else if (view.IsFiltered && view.Filter != filter)
                view = new AssembliesView(this, filter);
            return view;
        }

        public List<AssemblyView> GetViewList()
        {
            return GetView().GetViewList();
        }

        public List<AssemblyView> GetViewList(string filter)
        {
            return GetView(filter).GetViewList();
        }

        public void SetViewList(AssembliesView view)
        {
            // The stored view is what later GetView calls return, as long as its filter state
            // matches the request.
            if (view != this.view)
                this.view = view;
        }

        public void SetViewItem(AssemblyView view)
        {
        }

        #endregion
    }
}
