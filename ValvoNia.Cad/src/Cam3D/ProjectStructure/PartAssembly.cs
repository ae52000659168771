/*
 * Links a part to an assembly by id and quantity, and resolves that link to the parent Part, to
 * the project's Assembly and to the part items assigned to it.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, AssemblyId={this.assemblyId}, Quantity={this.quantity}]")]
    public sealed class PartAssembly : Cam3DList<ICam3DItem>
    {
        #region Fields
        private int assemblyId;
        private int quantity;
        #endregion

        #region Eigenschaften
        public int AssemblyId { get { return this.assemblyId; } set { this.assemblyId = value; } }
        public int Quantity { get { return this.quantity; } set { this.quantity = value; } }
        #endregion

        #region Constructors
        /// <summary>
        /// An assemblyId of -1 marks the link as unassigned, which makes GetAssembly return null;
        /// quantity starts at 1.
        /// </summary>
        public PartAssembly() : base(ItemType.PartAssembly)
        {
            assemblyId = -1;
            quantity = 1;
        }
        public PartAssembly(int assemblyId, int quantity = 1)
            : this()
        {
            this.assemblyId = assemblyId;
            this.quantity = quantity;
        }
        /// <summary>
        /// Copies the id and quantity from the source instead of taking the defaults set by the
        /// parameterless constructor.
        /// </summary>
        public PartAssembly(PartAssembly clone)
            : base(clone)
        {
            this.assemblyId = clone.AssemblyId;
            this.quantity = clone.Quantity;
        }
        #endregion

        #region Cam3D Methods
        public override object Clone()
        {
            return new PartAssembly(this);
        }
        #endregion

        #region Methods
       
        /// <summary>
        /// Returns the owning Part by casting the parent; null when there is no parent.
        /// </summary>
        public Part GetPart()
        {
            if (ItemObjectParent != null)
                return (Part)ItemObjectParent;
            return null;
        }
        /// <summary>
        /// Resolves the assembly through the project's Assemblies list; null when the link is
        /// unassigned or when ItemCam3D is not set.
        /// </summary>
        public Assembly GetAssembly()
        {
            if (this.assemblyId > -1)
            {
                if (ItemCam3D != null)
                    return ItemCam3D.ProjectStructure.Assemblies.GetItemById(assemblyId);
                return null;
            }
            return null;
        }
        /// <summary>
        /// Collects the parent part's items whose PartAssemblyId equals this link's own item id,
        /// not its AssemblyId; the parent must be set to a Part.
        /// </summary>
        public List<PartItem> GetPartItems()
        {
            List<PartItem> assemblyItems = new List<PartItem>();
            foreach (PartItem pItem in ((Part)ItemObjectParent).PartItems)
            {
                if (pItem.PartAssemblyId == this.id)
                    assemblyItems.Add(pItem);
            }
            return assemblyItems;
        } 
        #endregion
    }
}
