/*
 * Holds deformation data for CAM parts in list types built on Cam3DList. PartDeformationItems
 * collects PartDeformationItem entries, each carrying a tooling id, an X position, an orientation,
 * an angle, a ratio and a node type. PartDeformationList collects PartDeformations groups and
 * finds one by part id or by part name. Each list has a copy constructor that deep-copies its
 * children by calling Clone on each one, and Clone returns such a copy. Lookup by name goes
 * through ItemCam3D.ProjectStructure.Parts, so it can only succeed once the list is attached to a
 * Cam3D item.
 */
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace ValvoNia.Cad.Cam3D.PartData
{
    public class PartDeformationItems: Cam3DList<PartDeformationItem>
    {
        /// <summary>
        /// Returns a fresh List snapshot of the current elements, so adding to or removing from the
        /// returned list leaves this collection unchanged; the element objects themselves are
        /// shared.
        /// </summary>
        public override List<PartDeformationItem> Items
        {
            get
            {
                return new List<PartDeformationItem>(this);
            }
        }
        public PartDeformationItems(): base(ItemType.PartDeformationItem)
        {
        }
        /// <summary>
        /// After base(clone), it adds a Clone of each source element in order, so the copy does not
        /// share element objects with the source; each element's Clone must return a
        /// PartDeformationItem or the cast throws.
        /// </summary>
        public PartDeformationItems(PartDeformationItems clone) : base(clone)
        {
            for (int i = 0; i < clone.Count; i++)
            {
                Add((PartDeformationItem)clone[i].Clone());
            }
        }
        public override object Clone()
        {
            return new PartDeformationItems(this);
        }
    }
    
    [System.Diagnostics.DebuggerDisplay("ID={this.id} | {this.itemType} [ToolingId={this.toolingId}, X={this.x}, Orientation={this.orientation}]")]
    public sealed class PartDeformationItem:Cam3DList<ICam3DItem>
    {
        private int toolingId;
        private double x;
        private double orientation;
        private PartDeformationNodeType nodeType;
        private double angle;
        /// <summary>
        /// The ratio defaults to 0.5; the parameterless constructor sets it again, and the copy
        /// constructor overwrites it with the source value.
        /// </summary>
        private double ratio = 0.5;
        public PartDeformationNodeType NodeType
        {
            get
            {
                return nodeType;
            }
            set
            {
                nodeType = value;
            }
        }
        public double Angle
        {
            get
            {
                return angle;
            }
            set
            {
                angle = value;
            }
        }
        public int ToolingId
        {
            get
            {
                return toolingId;
            }
            set
            {
                toolingId = value;
            }
        }
        public double X
        {
            get
            {
                return x;
            }
            set
            {
                x = value;
            }
        }
        public double Orientation
        {
            get
            {
                return orientation;
            }
            set
            {
                orientation = value;
            }
        }
        public double Ratio
        {
            get
            {
                return ratio;
            }
            set
            {
                ratio = value;
            }
        }
        /// <summary>
        /// Defaults are node type Unknown, tooling id -1 (no tooling), zero for angle, X and
        /// orientation, and a ratio of 0.5.
        /// </summary>
        public PartDeformationItem():base(ItemType.PartDeformationItem)
        {
            nodeType = PartDeformationNodeType.Unknown;
            angle = 0;
            toolingId = -1;
            x = 0;
            orientation = 0;
            ratio = 0.5;
        }
        /// <summary>
        /// Chains to the parameterless constructor first so every other field gets its default,
        /// then sets only the node type.
        /// </summary>
        public PartDeformationItem(PartDeformationNodeType nodeType)
            :this()
        {
            this.nodeType = nodeType;
        }
        /// <summary>
        /// Copies the six scalar fields from the source after base(clone); this constructor itself
        /// adds no child items.
        /// </summary>
        public PartDeformationItem(PartDeformationItem clone) : base(clone)
        {
            toolingId = clone.ToolingId;
            x = clone.X;
            orientation = clone.Orientation;
            nodeType = clone.NodeType;
            angle = clone.Angle;
            ratio = clone.Ratio;
        }
        public override object Clone()
        {
            return new PartDeformationItem(this);
        }
    }
    [System.Diagnostics.DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Items={this.Items.Count}]")]
    public class PartDeformationList: Cam3DList<PartDeformations>
    {
        public override List<PartDeformations> Items
        {
            get
            {
                return new List<PartDeformations>(this);
            }
        }
        /// <summary>
        /// The same snapshot copy as Items, under a type-specific name.
        /// </summary>
        public List<PartDeformations> PartDeformations
        {
            get
            {
                return new List<PartDeformations>(this);
            }
        }
        public PartDeformationList()
            : base(ItemType.PartDeformationList)
        {
        }

        public PartDeformationList(PartDeformationList clone)
            : base(clone)
        {
            for (int i = 0; i < clone.Count; i++)
            {
                Add((PartDeformations)clone[i].Clone());
            }
        }
        public override object Clone()
        {
            return new PartDeformationList(this);
        }
        /// <summary>
        /// Scans the list in order and returns the first group whose PartId matches, or null when
        /// none does; if part ids repeat, only the earliest group is found.
        /// </summary>
        public PartDeformations FindByPartId(int partId)
        {
            PartDeformations deformations = null;

            foreach (PartDeformations item in this)
            {
                if(item.PartId == partId)
                {
                    deformations = item;
                    break;
                }
            }

            return deformations;
        }
        /// <summary>
        /// Resolves each group's part through the project structure and compares its Name with
        /// partName using exact, case-sensitive string equality. Groups with a negative PartId are
        /// skipped and the first match wins. Returns null when ItemCam3D is not set or nothing
        /// matches.
        /// </summary>
        public PartDeformations FindByPartName(string partName)
        {
            if (ItemCam3D != null)
            {
                Part part = null;

                foreach (PartDeformations item in this)
                {
                    if (item.PartId > -1)
                    {
                        part = ItemCam3D.ProjectStructure.Parts.GetItemById(item.PartId);

                        if (part != null && part.Name == partName)
                        {
                            return item;
                        }
                    }
                }
            }

            return null;
        }
    }
}
