/*
 * Describes one entry of a job as a list of Cam3D items tagged with a drawing, assembly and part
 * id, a quantity and a free-text commentary. The ids start at -1, which marks a level as unset,
 * and JobCompositions.FindByIds relies on that value to tell drawing-, assembly- and part-level
 * entries apart. The Get methods turn a set id into the matching object by looking it up in
 * ItemCam3D.ProjectStructure, so they return null while ItemCam3D is null.
 */
using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.Lotting
{
    /// <summary>
	/// Sequence of operations. 
    /// Class list inherited from <see cref="Cam3DList{T}"/> of type <see cref="ICam3DItem"/>.
	/// </summary>
    /// <seealso cref="ValvoNia.Cad.Cam3D.Cam3DList{ICam3DItem}" />
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, DrawingId={this.drawingId}, AssemblyId={this.assemblyId}, PartId={this.partId}, Quantity={this.quantity}]")]
    public sealed class JobComposition : Cam3DList<ICam3DItem>
	{
        private string commentary;
        public string Commentary
        {
            get { return commentary; }
            set { commentary = value; }
        }

        private int drawingId;
        public int DrawingId
        {
            get { return drawingId; }
            set
            {
                drawingId = value;
            }
        }

        private int assemblyId;
        public int AssemblyId
        {
            get { return assemblyId; }
            set
            {
                assemblyId = value;
            }
        }

        private int partId;
        public int PartId
        {
            get { return partId; }
            set
            {
                partId = value;
            }
        }

        private int quantity;
        public int Quantity
        {
            get { return quantity; }
            set { quantity = value; }
        }

        /// <summary>
        /// A new entry starts with an empty commentary, quantity 0 and all three ids at -1, so
        /// every Get method returns null until an id is set.
        /// </summary>
        public JobComposition() : base(ItemType.JobComposition)
        {
            this.commentary = string.Empty;
            this.quantity = 0;
            this.drawingId = -1;
            this.assemblyId = -1;
            this.partId = -1;
        }

        public JobComposition(JobComposition clone) : base(clone)
        {
            // A null source commentary is not replaced, so the copy's field keeps its default null
            // instead of becoming empty as in a newly constructed entry.
            if (clone.Commentary != null)
            {
                this.commentary = (string)clone.Commentary.Clone();
            }
            // Ids and quantity are plain ints, so the copy resolves to the same drawing, assembly
            // and part as the source.
            this.drawingId = clone.DrawingId;
            this.assemblyId = clone.AssemblyId;
            this.partId = clone.PartId;
            this.quantity = clone.Quantity;
        }

        public override object Clone()
        {
            return new JobComposition(this);
        }

        /// <summary>
        /// Any negative id, such as the default -1, gives null without a lookup. A non-negative id
        /// also gives null while ItemCam3D is null, and otherwise the result is whatever
        /// Drawings.GetItemById returns for that id.
        /// </summary>
        public ProjectStructure.Drawing GetDrawing()
        {
            if (this.drawingId > -1)
            {
                if (this.ItemCam3D != null)
                {
                    return this.ItemCam3D.ProjectStructure.Drawings.GetItemById(this.drawingId);
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Same rules as GetDrawing, applied to the Assemblies collection.
        /// </summary>
        public ProjectStructure.Assembly GetAssembly()
        {
            if (this.assemblyId > -1)
            {
                if (this.ItemCam3D != null)
                {
                    return this.ItemCam3D.ProjectStructure.Assemblies.GetItemById(this.assemblyId);
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Same rules as GetDrawing, applied to the Parts collection.
        /// </summary>
        public ProjectStructure.Part GetPart()
        {
            if (this.partId > -1)
            {
                if (this.ItemCam3D != null)
                {
                    return this.ItemCam3D.ProjectStructure.Parts.GetItemById(this.partId);
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
	}
}
