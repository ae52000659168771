/*
 * Builds a read-only tree node bound to a project entity. The constructor picks an image key and a
 * translated type label by testing product, part, assembly and drawing in that order, falling back
 * to "Document". It then either appends the entity's display name to that label or replaces the
 * label with the name.
 */
using DevComponents.AdvTree;
using Jalvavel.Processes.Base.Nesting;
using ValvoNia.Base;

namespace ElnoRa.Data.Alridex
{
    public class ProjectEntityNode : Node
    {
        ProjectEntity _projectEntity;

        public ProjectEntity ProjectEntity { get => _projectEntity; private set => _projectEntity = value; }

        /// <summary>
        /// With showTrad true, a part shows as its translated "Pièce" label, then " : ", then its
        /// display name. With false only the display name is shown, though the image key still
        /// reflects the type.
        /// </summary>
        public ProjectEntityNode(ProjectEntity projectEntity, bool showTrad= true)
        {
            // Turns off in-place editing of the node text.
            this.Editable = false;
            // The chained assignment makes DataKey and the ProjectEntity property refer to the
            // same entity.
            this.DataKey = this.ProjectEntity = projectEntity;
            // Only the first matching test applies, so an entity that passes several tests gets
            // the earliest label and image.
            if (projectEntity.IsProduct())
            {
                this.ImageKey = "products";
                this.Text = Traduction.TradWord("Produit");
            }
            else
            {
                if (projectEntity.IsPart())
                {
                    this.ImageKey = "part";
                    this.Text = Traduction.TradWord("Pièce");
                }
                else
                {
                    if (projectEntity.IsAssembly())
                    {
                        this.ImageKey = "assembly";
                        this.Text = Traduction.TradWord("Assemblage");
                    }
                    else
                    {
                        if (projectEntity.IsDrawing())
                        {
                            this.ImageKey = "drawing";
                            this.Text = Traduction.TradWord("Plan");
                        }
                        else
                        {
                            this.ImageKey = "document";
                            this.Text = Traduction.TradWord("Document");
                        }
                    }
                }
            }
            if (showTrad == true)
            {
                this.Text += " : " +  projectEntity.GetDisplayName();
            }
            else
            {
                this.Text = projectEntity.GetDisplayName();
            }
        }
    }
}
