/*
 * Represents one placed instance of a part: an order index, an optional placement matrix and
 * bounding box, a link to a PartAssembly by id, and child items that include a PartGuids
 * collection. Navigation starts at the parent. GetPart casts ItemObjectParent to Part.
 * GetPartAssembly looks the id up in that part's Assemblies. GetAssemblyItems goes one step
 * further, to the items of the Assembly behind that link. The PartGuid lookups read the PartGuids
 * child found by item type, not a field.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Order={this.order}, PartAssemblyId={this.partAssemblyId}]")]
    public sealed class PartItem : Cam3DList<ICam3DItem>
    {
        #region Members

        /// <summary>
        /// Defaults to -1 when no order is given.
        /// </summary>
        private int order;
        /// <summary>
        /// Both matrix and bounding box stay null until assigned, and the copy constructor clones
        /// them only when they are set.
        /// </summary>
        private Geometry.Array.Matrix matrix;
        /// <summary>
        /// -1 means no assembly link, and GetPartAssembly returns null for any value below 0.
        /// </summary>
        private int partAssemblyId;
        private Geometry.Geometry3D.BoundingBox3D boundingBox;

        #endregion Members

        #region Properties

        /// <summary>
        /// Reihenfolge mehrere Artikel von einem Typ
        /// </summary>
        public int Order { get => order; set => order = value; }

        /// <summary>
        /// Position des Artikels im Raum
        /// </summary>
        public Geometry.Array.Matrix Matrix { get => matrix; set => matrix = value; }

        /// <summary>
        /// Referenz auf AssemblyItem
        /// </summary>
        public int PartAssemblyId { get => partAssemblyId; set => partAssemblyId = value; }

        /// <summary>
        /// Referenz auf BoundingBox
        /// </summary>
        public Geometry.Geometry3D.BoundingBox3D BoundingBox { get => boundingBox; set => boundingBox = value; }

        /// <summary>
        /// Backed by a child item found by type rather than by a field, so the guid collection sits
        /// in the list contents and is copied along with them.
        /// </summary>
        public PartGuids Guids
        {
            get
            {
                ICam3DItem item = this.GetItemByType(ItemType.PartGuid);

                // The explicit cast throws InvalidCastException if the child of that type is not a
                // PartGuids instance.
                return (item != null) ? (PartGuids)item : null;
            }
            set
            {
                // An existing child is replaced in place, so its position in the list stays the
                // same; without one, the value is appended.
                int index = this.GetItemIndexByType(ItemType.PartGuid);

                if (index > -1)
                {
                    this.SetItem(index, value);
                }
                else
                {
                    this.Add(value);
                }
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Every instance built here gets a new PartGuids child, so Guids is non-null right after
        /// construction.
        /// </summary>
        public PartItem() : base(ItemType.PartItem)
        {
            this.order = -1;
            this.matrix = null;
            this.partAssemblyId = -1;
            this.boundingBox = null;

            this.Add(new PartGuids());
        }

        /// <summary>
        /// Under C# overload rules, new PartItem() binds to the parameterless constructor, so these
        /// defaults only apply when one argument is passed. this() runs first and adds the
        /// PartGuids child.
        /// </summary>
        public PartItem(int order = -1, int partAssemblyId = -1) : this()
        {
            this.order = order;
            this.partAssemblyId = partAssemblyId;
        }

        /// <summary>
        /// Does not chain to this(), so no new PartGuids is added here; the guid collection arrives
        /// through the child loop below.
        /// </summary>
        public PartItem(PartItem clone) : base(clone)
        {
            this.order = clone.Order;
            this.partAssemblyId = clone.PartAssemblyId;

            if (clone.Matrix != null)
            {
                this.matrix = (Geometry.Array.Matrix)clone.Matrix.Clone();
            }

            if (clone.BoundingBox != null)
            {
                this.boundingBox = (Geometry.Geometry3D.BoundingBox3D)clone.BoundingBox.Clone();
            }

            // Each child is replaced by the result of its own Clone call, including the PartGuids
            // child.
            for (int i = 0; i < clone.Count; i++)
            {
                this.Add((ICam3DItem)clone[i].Clone());
            }
        }

        #endregion Constructors

        #region Methods

        public override object Clone()
        {
            return new PartItem(this);
        }

        /// <summary>
        /// Returns null both when no PartGuids child exists and when it is empty, never an empty
        /// list. Otherwise it returns a new list holding the same PartGuid objects, so adding to
        /// the list does not change this item.
        /// </summary>
        public List<PartGuid> GetGUIDs()
        {
            if (this.Guids != null)
            {
                if (this.Guids.Count > 0)
                {
                    List<PartGuid> GUIDs = new List<PartGuid>();

                    foreach (PartGuid GUID in this.Guids)
                    {
                        GUIDs.Add(GUID);
                    }

                    return GUIDs;
                }
            }

            return null;
        }

        /// <summary>
        /// Linear scan that returns the first PartGuid whose AssemblyItemId matches, or null when
        /// none does.
        /// </summary>
        public PartGuid GetGUID(int assemblyItemId)
        {
            if (this.Guids != null)
            {
                if (this.Guids.Count > 0)
                {
                    foreach (PartGuid GUID in this.Guids)
                    {
                        if (GUID.AssemblyItemId == assemblyItemId)
                        {
                            return GUID;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Gibt das <see cref="Part"/>-Objekt zurück
        /// </summary>
        public Part GetPart()
        {
            // The cast throws InvalidCastException when the parent is not a Part.
            return (this.ItemObjectParent != null) ? (Part)this.ItemObjectParent : null;
        }

        /// <summary>
        /// Gibt das <see cref="PartAssembly"/>-Objekt zurück
        /// </summary>
        public PartAssembly GetPartAssembly()
        {
            if (this.partAssemblyId > -1)
            {
                if (this.ItemObjectParent != null)
                {
                    Part part = (Part)this.ItemObjectParent;

                    // If the id lookup gives null, the loop below compares Id on each assembly
                    // directly before giving up.
                    PartAssembly partAssembly = part.Assemblies.GetItemById(this.partAssemblyId);

                    if (partAssembly == null)
                    {
                        foreach (PartAssembly assembly in part.Assemblies)
                        {
                            if (assembly.Id == this.partAssemblyId)
                            {
                                return assembly;
                            }
                        }
                    }
                    else
                    {
                        return partAssembly;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Gibt eine Liste von Objekten <see cref="AssemblyItem"/> zurück
        /// </summary>
        public List<AssemblyItem> GetAssemblyItems()
        {
            // The chain runs from the parent Part to the PartAssembly by id, then to its Assembly.
            // A break at any step returns null.
            PartAssembly partAssembly = this.GetPartAssembly();

            if (partAssembly != null)
            {
                Assembly assembly = partAssembly.GetAssembly();

                if (assembly != null && assembly.AssemblyItems != null)
                {
                    List<AssemblyItem> assemblyItems = new List<AssemblyItem>();

                    foreach (AssemblyItem item in assembly.AssemblyItems)
                    {
                        assemblyItems.Add(item);
                    }

                    // New list holding the same AssemblyItem objects as the assembly.
                    return assemblyItems;
                }
            }

            return null;
        }

        #endregion Methods
    }
}
