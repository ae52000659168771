using Newtonsoft.Json;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Index;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Array;
using System;
using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    /// <summary>
    /// Stored entries include the AssemblyGuids child, so Count shown here is at least one for an
    /// item built by the default constructor.
    /// </summary>
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Order={this.order}, AssemblyDrawingId={this.assemblyDrawingId}]")]
    public sealed class AssemblyItem : Cam3DList<ICam3DItem>
    {
        #region Member

        /// <summary>
        /// Order
        /// </summary>
        private int order;

        /// <summary>
        /// Ebenenwerte
        /// </summary>
        private Matrix matrix;

        /// <summary>
        /// AssemblyDrawingId - Zeigt auf ein valides AssemblyDrawing Objekt
        /// </summary>
        private int assemblyDrawingId;
        #endregion

        #region Properties

        /// <summary>
        /// Order
        /// </summary>
        /// <value>
        /// The order.
        /// </value>
        public int Order
        {
            get { return this.order; }
            set { this.order = value; }
        }

        /// <summary>
        /// Gets or sets the matrix.
        /// </summary>
        /// <value>
        /// The matrix.
        /// </value>
        public Matrix Matrix
        {
            get { return matrix; }
            set { matrix = value; }
        }

        /// <summary>
        /// Gets or sets the assembly draw id.
        /// </summary>
        /// <value>
        /// The assembly draw id.
        /// </value>
        public int AssemblyDrawingId
        {
            get { return assemblyDrawingId; }
            set { assemblyDrawingId = value; }
        }

        /// <summary>
        /// Guid
        /// </summary>
        public AssemblyGuids Guids
        {
            get
            {
                // GetItemIndexByType returns -1 when no AssemblyGuids child is present, so this
                // getter yields null rather than throwing.
                int index = this.GetItemIndexByType(ItemType.AssemblyGuid);

                if (index > -1)
                    return (AssemblyGuids)this[index];

                return null;
            }

            set
            {
                // Replaces an existing AssemblyGuids child in place so its position in the list is
                // kept; otherwise it is appended.
                int index = this.GetItemIndexByType(ItemType.AssemblyGuid);

                if (index > -1)
                    this.SetItem(index, value);

                else if (index == -1)
                    this.Add(value);
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="AssemblyItem"/> class.
        /// Default Konstruktor
        /// </summary>
        public AssemblyItem() : base(ItemType.AssemblyItem)
        {
            // -1 marks order and drawing id as unset; GetAssemblyDrawing treats any negative id as
            // no reference.
            order = -1;
            matrix = null;
            assemblyDrawingId = -1;
            // Every new item starts with one empty AssemblyGuids child, which the Guids property
            // and GetGUID rely on.
            this.Add(new AssemblyGuids());
        }

        /// <summary>
        /// Konstruktor für Aufbau initial
        /// </summary>
        /// <param name="order">The order.</param>
        /// <param name="assemblyDrawingId">The assembly draw identifier.</param>
        public AssemblyItem(int order = -1, int assemblyDrawingId = -1) : this()
        {
            this.order = order;
            this.assemblyDrawingId = assemblyDrawingId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AssemblyItem"/> class.
        /// Copy Konstruktor
        /// </summary>
        /// <param name="clone">The clone.</param>
        public AssemblyItem(AssemblyItem clone) : base(clone)
        {
            // Does not chain to the default constructor, so no fresh AssemblyGuids is added; the
            // cloned children below bring the copy over.
            this.order = clone.Order;
            this.assemblyDrawingId = clone.AssemblyDrawingId;

            // A null matrix stays null in the copy; otherwise the copy gets its own clone so the
            // two items do not share one matrix.
            if (clone.Matrix != null)
                this.matrix = (Matrix)clone.Matrix.Clone();

            // Each child is cloned, so later edits to the copy's children leave the source
            // untouched.
            for (int i = 0; i < clone.Count; i++)
                this.Add((ICam3DItem)clone[i].Clone());
        }

        #endregion

        #region Overrides
        /// <summary>
        /// Creates a copy of this item.
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            return new AssemblyItem(this);
        }
        #endregion

        #region Mehtods

        /// <summary>
        /// Gets the first assembly GUID.
        /// </summary>
        public AssemblyGuid GetGUID()
        {
            // Returns null both when the Guids child is missing and when it holds no entries.
            if (Guids != null && Guids.Count > 0)
                return Guids[0];

            return null;
        }

        /// <summary>
        /// Gets the assembly.
        /// </summary>
        /// <returns></returns>
        public Assembly GetAssembly()
        {
            // The parent is cast to Assembly, so an item placed under any other parent type throws
            // InvalidCastException here.
            if (ItemObjectParent != null)
                return (Assembly)ItemObjectParent;

            return null;
        }

        /// <summary>
        /// Gets the assembly drawing referenced by this item.
        /// </summary>
        /// <value>
        /// The assembly drawing.
        /// </value>
        public AssemblyDrawing GetAssemblyDrawing(Cam3DIndexContext indexContext = null)
        {
            // A negative drawing id, such as the -1 default, means no drawing is referenced and
            // skips the lookup.
            if (this.assemblyDrawingId > -1)
            {
                if (ItemObjectParent != null)
                {
                    Assembly assembly = (Assembly)ItemObjectParent;

                    // When a context is passed, the drawings index is set on the parent assembly
                    // before Find, so the lookup uses that context.
                    if (indexContext != null)
                        assembly.Drawings.SetIndex(indexContext);

                    return assembly.Drawings.Find(this.assemblyDrawingId);
                }
            }

            return null;
        }

        #endregion
    }
}
