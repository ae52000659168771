/*
 * Holds a list of project typologies that can be deep-copied and searched either by value equality
 * or by name.
 */
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    public class ProjectTypologies : Cam3DList<ProjectTypology>
    {
        public override List<ProjectTypology> Items {
            get {
                // Returns a new list on each call, so changes to the returned list don't reach the
                // collection.
                return new List<ProjectTypology>(this);
            }
        }

        public ProjectTypologies() : base(ItemType.PartStructure) { }

        public ProjectTypologies(ProjectTypologies clone) : base(clone) {
            // Each element is cloned on its own, so the copy shares no typology instances with the
            // source.
            for (int i = 0; i < clone.Count; ++i)
                this.Add((ProjectTypology)clone[i].Clone());
        }

        public override object Clone() {
            return new ProjectTypologies(this);
        }
        /// <summary>
        /// The == used here is the overloaded value equality, so it returns the stored item that
        /// matches name, description and typology id, which may be a different instance from the
        /// one passed in.
        /// </summary>
        public ProjectTypology FindItem(ProjectTypology link) {
            foreach (ProjectTypology value in this) {
                if (value == link)
                    return value;
            }
            return null;
        }
        /// <summary>
        /// Returns the first item whose name matches by exact, case-sensitive comparison, or null
        /// if none does.
        /// </summary>
        public ProjectTypology FindByName(string name) {
            foreach (ProjectTypology value in this) {
                if (value.Name == name)
                    return value;
            }
            return null;
        }
    }
}
