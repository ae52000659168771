/*
 * Wraps a single Project as a Cam3DItemView, forwarding its name, description and three comment
 * fields.
 */
using System;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    public class ProjectView : Cam3DItemView<Project>
    {
        #region BaseProperties

        /// <summary>
        /// Each property reads and writes the wrapped Project through Item. An edit made through
        /// the view therefore changes that Project directly, and nothing is held in the view
        /// itself.
        /// </summary>
        public string Name { get { return this.Item.Name; } set { this.Item.Name = value; } }

        public string Description { get { return this.Item.Description; } set { this.Item.Description = value; } }

        public string Comment1 { get { return this.Item.Comment1; } set { this.Item.Comment1 = value; } }

        public string Comment2 { get { return this.Item.Comment2; } set { this.Item.Comment2 = value; } }

        public string Comment3 { get { return this.Item.Comment3; } set { this.Item.Comment3 = value; } }        
        #endregion

        public ProjectView(Project item)
            : base(item)
        { }

        public ProjectView(ProjectView clone)
            : base(clone)
        {
        }
        #region---------------------------------------------------   Clone & Comparison   ---------------------------------------------------

        /// <summary>
        /// Returns a new copy of the instance
        /// </summary>
        public override object Clone()
        {
            // Builds the copy with the copy constructor, which adds no state beyond what the base
            // class copies.
            return new ProjectView(this);
        }
        #endregion
    }
}
