using System;
using System.Linq;
using System.Diagnostics;
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace ValvoNia.Cad.Cam3D.Fabrication
{
    /// <summary>
    /// One line of a job: it references a drawing, an assembly and/or a part by id, optionally
    /// narrowed to a sub-item by internal GUID, together with a quantity.
    /// </summary>
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, DrawingId={this.drawingId}, AssemblyId={this.assemblyId}, PartId={this.partId}, Quantity={this.quantity}]")]
    public sealed class FabricationItem : Cam3DList<ICam3DItem>
    {
        #region Internal types declaration
        #endregion
        #region Fields declaration
        /// <summary>
        /// The drawing id.
        /// </summary>
        private int drawingId;

        /// <summary>
        /// The assembly id.
        /// </summary>
        private int assemblyId;

        /// <summary>
        /// The Internal Assembly Guid.
        /// </summary>
        private string internalAssemblyGuid;

        /// <summary>
        /// The part id.
        /// </summary>
        private int partId;

        /// <summary>
        /// The Internal Part Guid.
        /// </summary>
        private string internalPartGuid;

        /// <summary>
        /// The quantity.
        /// </summary>
        private int quantity;

        /// <summary>
        /// The comment1.
        /// </summary>
        private string comment1;

        /// <summary>
        /// The comment2.
        /// </summary>
        private string comment2;
        #endregion
        #region Properties
        /// <summary>
        /// Get/Set the drawing id.
        /// </summary>
        public int DrawingId
        {
            get
            {
                return this.drawingId;
            }
            set
            {
                this.drawingId = value;
            }
        }
        /// <summary>
        /// Get/Set the assembly id.
        /// </summary>       
        public int AssemblyId
        {
            get
            {
                return this.assemblyId;
            }
            set
            {
                this.assemblyId = value;
            }
        }
        /// <summary>
        /// Get/Set the Internal Assembly Guid.
        /// </summary>
        public string InternalAssemblyGuid
        {
            get
            {
                return this.internalAssemblyGuid;
            }
            set
            {
                this.internalAssemblyGuid = value;
            }
        }
        /// <summary>
        /// Get/Set the part id.
        /// </summary>
        public int PartId
        {
            get
            {
                return this.partId;
            }
            set
            {
                this.partId = value;
            }
        }
        /// <summary>
        /// Get/Set the Internal Part Guid.
        /// </summary>
        public string InternalPartGuid
        {
            get
            {
                return this.internalPartGuid;
            }
            set
            {
                this.internalPartGuid = value;
            }
        }
        /// <summary>
        /// Get/Set the quantity.
        /// </summary>
        public int Quantity
        {
            get
            {
                return this.quantity;
            }
            set
            {
                this.quantity = value;
            }
        }
        /// <summary>
        /// Get/Set the comment 1.
        /// </summary>
        public string Comment1
        {
            get
            {
                return this.comment1;
            }
            set
            {
                this.comment1 = value;
            }
        }
        /// <summary>
        /// Get/Set the comment 2.
        /// </summary>
        public string Comment2
        {
            get
            {
                return this.comment2;
            }
            set
            {
                this.comment2 = value;
            }
        }
        #endregion
        #region Constructor / Destructor declaration
        /// <summary>
        /// Define a new instance of the <see cref="FabricationItem"/> class.
        /// </summary>
        public FabricationItem() : base(ItemType.FabricationItem)
        {
            // A value of -1 means "not set". The Get* lookups below return null for any id that is
            // not greater than -1.
            this.drawingId = -1;
            this.assemblyId = -1;
            this.internalAssemblyGuid = string.Empty;
            this.partId = -1;
            this.internalPartGuid = string.Empty;
            this.quantity = 0;
            this.comment1 = string.Empty;
            this.comment2 = string.Empty;
        }

        /// <summary>
        /// Define a new instance of the <see cref="FabricationItem"/>  class from another instance of the class.
        /// </summary>
        /// <param name="clone">the clone.</param>
        public FabricationItem(FabricationItem clone) : base(clone)
        {
            // The copy constructor does not initialise fields itself. A null or empty source
            // comment therefore leaves the copy's comment at its default (null), not string.Empty.
            this.drawingId = clone.DrawingId;
            this.assemblyId = clone.AssemblyId;
            this.internalAssemblyGuid = clone.InternalAssemblyGuid;
            // Strings are immutable, so Clone returns the same instance. This only copies the
            // reference.
            if ((string.IsNullOrEmpty(clone.InternalAssemblyGuid) == false))
            {
                this.internalAssemblyGuid = (string)clone.InternalAssemblyGuid.Clone();
            }
            this.partId = clone.PartId;
            this.internalPartGuid = clone.InternalPartGuid;
            if ((string.IsNullOrEmpty(clone.InternalPartGuid) == false))
            {
                this.internalPartGuid = (string)clone.InternalPartGuid.Clone();
            }
            this.quantity = clone.Quantity;
            if ((string.IsNullOrEmpty(clone.Comment1) == false))
            {
                this.comment1 = (string)clone.Comment1.Clone();
            }
            if ((string.IsNullOrEmpty(clone.Comment2) == false))
            {
                this.comment2 = (string)clone.Comment2.Clone();
            }
        }
        #endregion
        #region Methods        
        public override object Clone()
        {
            return new FabricationItem(this);
        }
        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="left">left object to be compared.</param>
        /// <param name="right">right object to be compared.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator ==(FabricationItem left, FabricationItem right)
        {
            if ((object)left == null && (object)right == null)
            {
                return true;
            }

            if ((object)left == null || (object)right == null)
            {
                return false;
            }

            // Comment1 and Comment2 are left out of the comparison. Two items that differ only in
            // their comments count as equal.
            if (left.DrawingId != right.DrawingId)
            {
                return false;
            }

            if (left.AssemblyId != right.AssemblyId)
            {
                return false;
            }

            // String == compares content, so separate instances with the same GUID text compare
            // equal. Null and empty are different values here.
            if (left.InternalAssemblyGuid != right.InternalAssemblyGuid)
            {
                return false;
            }

            if (left.PartId != right.PartId)
            {
                return false;
            }

            if (left.Quantity != right.Quantity)
            {
                return false;
            }

            return left.InternalPartGuid == right.InternalPartGuid;
        }
        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="left">left object to be compared.</param>
        /// <param name="right">right object to be compared.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator !=(FabricationItem left, FabricationItem right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <returns>True if the specified object is equal; otherwise, false.</returns>
        /// <param name="other">Specifies the document with which the comparison is made.</param>
        public bool Equals(FabricationItem other)
        {
            return (this == other);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <returns>True if the specified object is equal; otherwise, false.</returns>
        /// <param name="other">Specifies the object with which the comparison is made.</param>
        public override bool Equals(object other)
        {
            // Any object that is not a FabricationItem, including null, gives false.
            return (!(other is FabricationItem))
                ? false
                : (this == (FabricationItem)other);
        }
        /// <summary>
        /// Get the hash code for this instance.
        /// </summary>
        /// <returns>32 bits hash code.</returns>
        public override int GetHashCode()
        {
            // The base hash does not follow the field equality above, so two equal items may hash
            // differently.
            return base.GetHashCode();
        }
        /// <summary>
        /// Get the parent fabrication job of the item.
        /// </summary>
        public FabricationJob GetJob()
        {
            // The cast throws if the parent is set but is not a FabricationJob.
            return (this.ItemObjectParent != null)
                ? (FabricationJob)this.ItemObjectParent
                : null;
        }

        /// <summary>
        /// Get the drawing of the fabrication item.
        /// </summary>
        public Drawing GetDrawing()
        {
            if (this.drawingId > -1)
            {
                // ItemCam3D is null while the item is not attached to a project. In that case no
                // drawing can be resolved and null is returned.
                return (this.ItemCam3D != null)
                    ? this.ItemCam3D.ProjectStructure.Drawings.GetItemById(this.drawingId)
                    : null;
            }
            return null;
        }
        /// <summary>
        /// Gets the assembly of the fabrication item.
        /// </summary>
        public Assembly GetAssembly()
        {
            if (this.assemblyId > -1)
            {
                return (this.ItemCam3D != null)
                    ? this.ItemCam3D.ProjectStructure.Assemblies.GetItemById(this.assemblyId)
                    : null;
            }
            return null;
        }
        /// <summary>
        /// Gets the assembly's item of the fabrication item.
        /// </summary>
        public AssemblyItem GetAssemblyItem()
        {
            // This needs both a valid assembly id and a non-empty GUID. If either is missing the
            // result is null; no exception is thrown.
            if (this.assemblyId > -1)
            {
                if (string.IsNullOrEmpty(this.internalAssemblyGuid) == false)
                {
                    if (this.ItemCam3D != null)
                    {
                        // The assembly is found by id first, and the sub-item is then searched
                        // inside it by GUID. A stale id gives null even if the GUID would match.
                        Assembly assembly = this.GetAssembly();

                        if (assembly != null)
                        {
                            return assembly.AssemblyItems.FindByInternalGuidString(this.internalAssemblyGuid);
                        }

                        return null;
                    }

                    return null;
                }
            }
            return null;
        }
        /// <summary>
        /// Gets the part of the fabrication item.
        /// </summary>
        public Part GetPart()
        {
            if (this.partId > -1)
            {
                return (this.ItemCam3D != null)
                    ? this.ItemCam3D.ProjectStructure.Parts.GetItemById(this.partId)
                    : null;
            }
            return null;
        }
        /// <summary>
        /// Gets the part's item of the fabrication item.
        /// </summary>
        public PartItem GetPartItem()
        {
            // Same rules as GetAssemblyItem: the part id must be above -1, the GUID must be
            // non-empty and the item must be attached to a project.
            if (this.partId > -1)
            {
                if (string.IsNullOrEmpty(this.internalPartGuid) == false)
                {
                    if (this.ItemCam3D != null)
                    {
                        Part part = this.GetPart();

                        if (part != null)
                        {
                            return part.PartItems.FindByInternalGuidString(this.internalPartGuid);
                        }

                        return null;
                    }

                    return null;
                }
            }
            return null;
        }
        #endregion
    }
}
