/*
 * Presents a Projects collection as a list view whose entries are ProjectView wrappers. An
 * optional filter string, empty by default, is passed to the base view, and cloning goes through
 * the copy constructor, which adds nothing beyond the base copy.
 */
using System;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    public class ProjectsView : Cam3DListView<Project, ProjectView>
    {
        public ProjectsView(Projects items, string filter = "")
            : base(items, filter)
        {}

        public ProjectsView(ProjectsView clone)
            : base(clone)
        {}
        #region---------------------------------------------------   Clone & Comparison   ---------------------------------------------------

        /// <summary>
        /// Returns a new copy of the instance
        /// </summary>
        public override object Clone()
        {
            return new ProjectsView(this);
        }
        #endregion
    }
}
