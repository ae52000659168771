/*
 * Represents one drawing entry inside an assembly. It stores the id of a project drawing and the
 * number of copies needed, and resolves related objects through its parent and the owning project.
 * GetDrawing looks the id up in the project's drawing list, GetAssembly returns the parent cast to
 * Assembly, and GetAssemblyItems filters that assembly's items by this entry's own id.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, DrawingId={this.drawingId}, Quantity={this.quantity}]")]
    public sealed class AssemblyDrawing : Cam3DList<ICam3DItem>
    {
        private int drawingId;
        private int quantity;
        public int DrawingId
        {
            get
            {
                return drawingId;
            }

            set
            {
                drawingId = value;
            }
        }

        public int Quantity
        {
            get
            {
                return quantity;
            }

            set
            {
                quantity = value;
            }
        }

        /// <summary>
        /// A drawing id of -1 means no drawing is linked, and GetDrawing returns null for any id
        /// below zero.
        /// </summary>
        public AssemblyDrawing() : base(ItemType.AssemblyDrawing)
        {
            drawingId = -1;
            quantity = 1;
        }

        public AssemblyDrawing(int drawingId, int quantity = 1)
            : this()
        {
            this.drawingId = drawingId;
            this.quantity = quantity;
        }

        public AssemblyDrawing(AssemblyDrawing clone)
            : base(clone)
        {
            drawingId = clone.DrawingId;
            quantity = clone.Quantity;
        }

        public override object Clone()
        {
            return new AssemblyDrawing(this);
        }

        public Assembly GetAssembly()
        {
            if (ItemObjectParent != null)
                return (Assembly)ItemObjectParent;
            return null;
        }

        public Drawing GetDrawing()
        {
            if (drawingId > -1)
            {
                if (ItemCam3D != null)
                    return ItemCam3D.ProjectStructure.Drawings.GetItemById(drawingId);
                return null;
            }
            return null;
        }

        /// <summary>
        /// Matches on this entry's id, not on DrawingId, so it returns the items that reference
        /// this entry. It reads the parent directly and needs it to be set to an Assembly.
        /// </summary>
        public List<AssemblyItem> GetAssemblyItems()
        {
            List<AssemblyItem> assemblyItems = new List<AssemblyItem>();
            foreach (AssemblyItem assemblyItem in ((Assembly)ItemObjectParent).AssemblyItems)
                if (assemblyItem.AssemblyDrawingId == this.id)
                    assemblyItems.Add(assemblyItem);
            return assemblyItems;
        }
    }
}
