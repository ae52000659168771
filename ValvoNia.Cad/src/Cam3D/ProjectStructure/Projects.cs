/*
 * Holds a list of Project items and caches one ProjectsView over them. The copy constructor adds
 * the result of each source project's Clone, and Clone builds a new collection through it. GetView
 * and GetView(filter) reuse the cached view only when its filtering matches the request; otherwise
 * they build a new one. The view-list helpers go through these methods, and Dispose releases the
 * cached view before the base cleanup.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using ValvoNia;

using ValvoNia.Cad.Cam3D;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    public class Projects : Cam3DList<Project>, ICam3DListView<ProjectsView, ProjectView>, ICam3DItem, ICloneable, IDisposable
    {
        /// <summary>
        /// Cached view returned by GetView; it is replaced rather than updated when the requested
        /// filtering differs.
        /// </summary>
        private ProjectsView view;

        public override List<Project> Items {
            // Returns a new list copied from this collection, so adding to or removing from it
            // leaves the collection unchanged.
            get { return new List<Project>(this); }
          }


        public Projects() : base(ItemType.Project)
         {
         }

         public Projects(Projects clone) : base (clone)
         {
            // Adds a clone of each source project in order instead of sharing the same Project
            // objects.
            for (int i=0; i<clone.Count; i++){
                Add((Project)clone[i].Clone());   
            }
        }
    
        public override object Clone()
        {
            return new Projects(this);
        }

        public override void Dispose()
        {
            // Clearing the field after disposal makes a later GetView build a fresh view.
            if (view != null) {
                view.Dispose();
            }
            view = null;
            base.Dispose();
        }  

        //------------------------------------------
        // Navigate Structure
        //------------------------------------------
    
        public Project FindItem(Project project)
        {
            foreach (Project p in this){
                // Compares with ==, returning the first match or null when nothing matches.
                if (p == project){   
                    return p;
                }
            }
            return null;
        } 
    
        public Project FindByName(string projectName)
        {
            foreach (Project p in this){
                // Exact, case-sensitive string match; the first project with that name wins, or
                // null if none has it.
                if (p.Name == projectName){   
                    return p;
                }
            }
            return null;
        }
        //--------------------
        // View
        //--------------------
       
        public ProjectsView GetView()
        {
            if (view == null)
            {
                view = new ProjectsView(this,"");
            }
            else if (view.IsFiltered)
            {
                view = new ProjectsView(this,"");
            }
            
            return view;
        }

        public ProjectsView GetView(String filter)
        {
             if (view == null )
            {
                view =  new ProjectsView(this,filter);
            } 
            else
            {
                // Rebuilds when the cached view is unfiltered or was built for another filter; for
                // example, a view built for "a" is reused for "a" but replaced for "b".
                if (view.IsFiltered==false || view.Filter != filter)
                {
                    view =  new ProjectsView(this,filter);
                }
            }
            return view;
        }


        public List<ProjectView> GetViewList()
        {
            return GetView().GetViewList();
        }
        public List<ProjectView> GetViewList(String filter)
        {
            return GetView(filter).GetViewList();
        }
        public void SetViewList(ProjectsView view)
        {
            // Replaces the cached view only when a different object is passed.
            if (view!=this.view){
               this.view = view;
            }
        }
        public void SetViewItem(ProjectView view)
        {
        }
    }
}
