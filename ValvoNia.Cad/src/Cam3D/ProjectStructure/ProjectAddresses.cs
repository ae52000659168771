/*
 * Holds a project's address links as a typed list, with per-element cloning and linear searches by
 * value or by name.
 */
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    public class ProjectAddresses : Cam3DList<ProjectAddress>
    {
        /// <summary>
        /// Builds a new list on every call, so adding to or removing from the result leaves this
        /// collection unchanged; the elements are the same instances.
        /// </summary>
        public override List<ProjectAddress> Items { get { return new List<ProjectAddress>(this); } }

        public ProjectAddresses()
            : base(ItemType.ProjectAddress)
        {
        }

        public ProjectAddresses(ProjectAddresses clone)
            : base(clone)
        {
            // Each element is added as its own Clone, so links in the copy can be edited without
            // touching the source's links.
            for (int i = 0; i < clone.Count; i++)
            {
                this.Add((ProjectAddress)clone[i].Clone());
            }
        }

        public override object Clone()
        {
            return new ProjectAddresses(this);
        }

        public ProjectAddress FindItem(ProjectAddress link)
        {
            // Uses ProjectAddress ==, so this returns the first item with the same name,
            // description and address id. That item may be a different instance than link; the
            // result is null when nothing matches.
            foreach (ProjectAddress item in this)
            {
                if (item == link)
                {
                    return item;
                }
            }
            return null;
        }

        public ProjectAddress FindByName(string name)
        {
            // Returns the first item whose Name equals name by ordinal comparison, or null if none
            // does; a null name matches an item whose Name is null.
            foreach (ProjectAddress item in this)
            {
                if (item.Name == name)
                {
                    return item;
                }
            }
            return null;
        }
    }
}
