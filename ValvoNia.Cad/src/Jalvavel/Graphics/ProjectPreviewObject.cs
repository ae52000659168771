namespace Jalvavel.Graphics
{
    using ValvoNia.Cad.Geometry.Array;
    using Jalvavel.Graphics.Metadata;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;

    /// <summary>
    /// Project Preview Object contains a complete assembly of parts.
    /// </summary>
    [DebuggerDisplay("Type={this.type}, NbEntities={this.Entities.Count}")]
    public sealed class ProjectPreviewObject : GraphicsObject, System.ICloneable, System.IEquatable<ProjectPreviewObject>
    {
        private Dictionary<int, PartGraphics> parts;

        private Dictionary<int, AssemblyItemData> assemblyItems;

        private ProjectPreviewGraphics assembly;

        /// <summary>
        /// Gets the entities.
        /// </summary>
        public override List<EntityGraphics> Entities
        {
            get
            {
                // A new list is built on every call, so adding to it never changes the parts. An
                // empty list is returned when parts is null.
                List<EntityGraphics> entityGraphics = new List<EntityGraphics>();
                if (this.parts != null)
                {
                    foreach (PartGraphics partGraphics in this.parts.Values)
                    {
                        entityGraphics.Add(partGraphics);
                    }
                }

                return entityGraphics;
            }
        }

        /// <summary>
        /// Gets the parts.
        /// </summary>
        public Dictionary<int, PartGraphics> Parts
        {
            get
            {
                return this.parts;
            }
        }

        /// <summary>
        /// Gets the assembly items.
        /// </summary>
        public Dictionary<int, AssemblyItemData> AssemblyItems
        {
            get
            {
                return this.assemblyItems;
            }
        }

        /// <summary>
        /// Gets or sets the assembly.
        /// </summary>
        public ProjectPreviewGraphics Assembly
        {
            get
            {
                return this.assembly;
            }

            set
            {
                this.assembly = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectPreviewObject"/> class.
        /// </summary>
        public ProjectPreviewObject()
        {
            this.type = ObjectType.ProjectPreview;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectPreviewObject"/> class.
        /// </summary>
        /// <param name="clone">The clone.</param>
        public ProjectPreviewObject(ProjectPreviewObject clone)
            : base(clone)
        {
            // Each part, item and the assembly is cloned one by one, so the copy does not share
            // those entries with the source. A null collection stays null rather than becoming
            // empty.
            if (clone.Parts != null)
            {
                this.parts = new Dictionary<int, PartGraphics>();
                foreach (int key in clone.Parts.Keys)
                {
                    this.parts.Add(key, (PartGraphics)clone.Parts[key].Clone());
                }
            }

            if (clone.AssemblyItems != null)
            {
                this.assemblyItems = new Dictionary<int, AssemblyItemData>();
                foreach (int key in clone.AssemblyItems.Keys)
                {
                    AssemblyItemData value = clone.AssemblyItems[key];
                    this.assemblyItems.Add(key, (AssemblyItemData)value.Clone());
                }
            }

            if (clone.Assembly != null)
            {
                this.assembly = (ProjectPreviewGraphics)clone.Assembly.Clone();
            }
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            return new ProjectPreviewObject(this);
        }

        /// <summary>
        /// Determines whether the specified <see cref="ProjectPreviewObject" /> is equal to this instance.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns></returns>
        public bool Equals(ProjectPreviewObject other)
        {
            return this == other;
        }

        /// <summary>
        /// Determines whether the specified <see cref="object" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object other)
        {
            return other is ProjectPreviewObject && this == (ProjectPreviewObject)other;
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            // Equality compares parts, assembly items and the assembly, but the hash comes from
            // the base type. Two previews can compare equal and still hash differently, which
            // matters for dictionary and set keys.
            return base.GetHashCode();
        }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator ==(ProjectPreviewObject left, ProjectPreviewObject right)
        {
            if ((object)left == null && (object)right == null)
            {
                return true;
            }

            if ((object)left == null)
            {
                return false;
            }

            if ((object)right == null)
            {
                return false;
            }

            // When both part maps are null, or both empty, the comparison goes on to
            // AssemblyItems and Assembly.
            if ((left.Parts == null) != (right.Parts == null))
            {
                return false;
            }

            if ((left.Parts != null) && (left.Parts.Count != right.Parts.Count))
            {
                return false;
            }

            foreach (int key in (left.Parts ?? new Dictionary<int, PartGraphics>()).Keys)
            {
                if (right.Parts.ContainsKey(key))
                {
                    // Part values are compared with PartGraphics' own != operator, so how deep
                    // this comparison goes depends on that type.
                    if (left.Parts[key] != right.Parts[key])
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            // Only reached when the part maps hold the same keys with equal values. Both item maps
            // null, or both empty, still go on to compare Assembly.
            if ((left.AssemblyItems == null) != (right.AssemblyItems == null))
            {
                return false;
            }

            if ((left.AssemblyItems != null) && (left.AssemblyItems.Count != right.AssemblyItems.Count))
            {
                return false;
            }

            foreach (int key in (left.AssemblyItems ?? new Dictionary<int, AssemblyItemData>()).Keys)
            {
                if (right.AssemblyItems.ContainsKey(key))
                {
                    // Assembly items are compared with AssemblyItemData's own != operator.
                    if (left.AssemblyItems[key] != right.AssemblyItems[key])
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            if (left.Assembly != right.Assembly)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator !=(ProjectPreviewObject left, ProjectPreviewObject right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        public override void Dispose()
        {
            // The maps are only released. Their parts and items are not disposed, while the
            // assembly is.
            this.parts = null;
            this.assemblyItems = null;
            if (this.assembly != null)
            {
                this.assembly.Dispose();
            }

            this.assembly = null;

            base.Dispose();
        }

        /// <summary>
        /// Adds the part graphics.
        /// </summary>
        /// <param name="pceId">The pce identifier.</param>
        /// <param name="partGraphics">The part graphics.</param>
        public void AddPartGraphics(int pceId, PartGraphics partGraphics)
        {
            // Negative ids are ignored. For a duplicate id the first part added is kept and the
            // new one is silently dropped. A null partGraphics is stored as given.
            if (pceId > -1)
            {
                if (this.parts == null)
                {
                    this.parts = new Dictionary<int, PartGraphics>();
                }

                if (!this.parts.ContainsKey(pceId))
                {
                    this.parts.Add(pceId, partGraphics);
                }
            }
        }

        /// <summary>
        /// Adds the assembly item.
        /// </summary>
        /// <param name="assemblyItem">The assembly item.</param>
        public void AddAssemblyItem(AssemblyItemData assemblyItem)
        {
            if (assemblyItem != null)
            {
                if (this.assemblyItems == null)
                {
                    this.assemblyItems = new Dictionary<int, AssemblyItemData>();
                }

                // Items are keyed by Order. A second item with the same Order is silently dropped.
                if (!this.assemblyItems.ContainsKey(assemblyItem.Order))
                {
                    this.assemblyItems.Add(assemblyItem.Order, assemblyItem);
                }
            }
        }

        /// <summary>
        /// Gets the part items.
        /// </summary>
        /// <param name="assemblyItemId">Identifier of the assembly item.</param>
        /// <returns>The part items.</returns>
        public Dictionary<int, PartGraphics> GetPartItems(int assemblyItemId = -1)
        {
            Dictionary<int, PartGraphics> parts = new Dictionary<int, PartGraphics>();
            if (this.assemblyItems != null)
            {
                if (this.assemblyItems.Count > 0)
                {
                    // Any exception here, including a null part map reaching the join, is
                    // swallowed. The caller then gets whatever was gathered so far, possibly an
                    // empty dictionary.
                    try
                    {
                        // Ids are taken in dictionary enumeration order. With the default of -1,
                        // the first id seen is used, so "the first assembly" depends on the order
                        // in which items were added.
                        List<int> assemblyItemIds = this.assemblyItems.Values.Select(m => m.AssemblyItemId).Distinct().ToList();
                        if (assemblyItemId == -1)
                        {
                            assemblyItemId = assemblyItemIds[0];
                        }

                        if (assemblyItemIds.Contains(assemblyItemId))
                        {
                            List<AssemblyItemData> matchingItems = this.assemblyItems.Values.Where(m => m.AssemblyItemId == assemblyItemId).ToList();
                            if (matchingItems.Count > 0)
                            {
                                // An inner join: an item whose PartId has no entry in parts is
                                // dropped, and the result is keyed by the item's Order.
                                var results = from items in matchingItems
                                              join graphics in this.parts
                                              on items.PartId equals graphics.Key
                                              select new
                                              {
                                                  items.Order,
                                                  Part = graphics.Value,
                                              };
                                foreach (var result in results)
                                {
                                    // A later duplicate Order is skipped, so the first result
                                    // wins.
                                    if (!parts.ContainsKey(result.Order))
                                    {
                                        parts.Add(result.Order, result.Part);
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }

            return parts;
        }

        /// <summary>
        /// Gets the part items for all assemblies.
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, PartGraphics> GetPartItemsForAllAssemblies()
        {
            Dictionary<int, PartGraphics> parts = new Dictionary<int, PartGraphics>();
            if (this.assemblyItems != null)
            {
                if (this.assemblyItems.Count > 0)
                {
                    // Exceptions are swallowed as in GetPartItems, so a failure partway returns a
                    // partial dictionary.
                    try
                    {
                        foreach (int assemblyItemId in this.assemblyItems.Values.Select(m => m.AssemblyItemId).Distinct().ToList())
                        {
                            List<AssemblyItemData> matchingItems = this.assemblyItems.Values.Where(m => m.AssemblyItemId == assemblyItemId).ToList();
                            if (matchingItems.Count > 0)
                            {
                                var results = from items in matchingItems
                                              join graphics in this.parts
                                              on items.PartId equals graphics.Key
                                              select new
                                              {
                                                  items.Order,
                                                  Part = graphics.Value,
                                              };
                                foreach (var result in results)
                                {
                                    // Orders are unique keys in assemblyItems, so collisions
                                    // across assemblies would only come from duplicate join
                                    // results. The first one kept wins.
                                    if (!parts.ContainsKey(result.Order))
                                    {
                                        parts.Add(result.Order, result.Part);
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }

            return parts;
        }

        /// <summary>
        /// Gets the part graphics by identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>The graphics by ID.</returns>
        public PartGraphics GetPartGraphicsById(int id)
        {
            PartGraphics result = null;
            // Only the parts of the first assembly (the default -1 in GetPartItems) are searched,
            // not all assemblies. Null is returned when nothing matches.
            Dictionary<int, PartGraphics> parts = this.GetPartItems();
            if (parts != null)
            {
                if (parts.Count > 0)
                {
                    foreach (PartGraphics graphics in parts.Values)
                    {
                        // This matches on PartGraphics.Id, not on the dictionary key. The first
                        // match in enumeration order is returned.
                        if (graphics.Id == id)
                        {
                            result = graphics;
                            break;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the part transformation.
        /// </summary>
        /// <param name="itemOrder">The item order.</param>
        public Matrix GetPartTransformation(int itemOrder)
        {
            if (itemOrder > -1)
            {
                // assemblyItems is not null-checked here. A preview with no assembly items throws
                // for any order of 0 or more, while negative orders return the identity.
                if (this.assemblyItems.ContainsKey(itemOrder))
                {
                    return this.assemblyItems[itemOrder].PartItemMatrix;
                }
            }

            return Matrix.Identity(4);
        }

        /// <summary>
        /// Returns the transformation of the specified part.
        /// </summary>
        /// <param name="itemOrder">The item order.</param>
        /// <returns>The assembly transformation by item identifier.</returns>
        public Matrix GetAssemblyTransformationByItemOrder(int itemOrder)
        {
            if (itemOrder > -1)
            {
                // Same rule as GetPartTransformation: a null assemblyItems throws, and a missing
                // or negative order gives the 4x4 identity.
                if (this.assemblyItems.ContainsKey(itemOrder))
                {
                    return this.assemblyItems[itemOrder].AssemblyItemMatrix;
                }
            }

            return Matrix.Identity(4);
        }

        /// <summary>
        /// Returns the transformation of the specified part.
        /// </summary>
        /// <param name="assemblyItemId">Identifier of the assembly item.</param>
        /// <returns>
        /// default identity.
        /// </returns>
        public Matrix GetAssemblyTransformationByAssemblyId(int assemblyItemId = -1)
        {
            // The argument is ignored, so the 4x4 identity is always returned.
            return Matrix.Identity(4);
        }

        /// <summary>
        /// Gets the transformation
        /// </summary>
        /// <param name="itemOrder">The item order.</param>
        /// <returns>The transformation.</returns>
        public Matrix GetTransformation(int itemOrder)
        {
            // The argument is ignored, so the 4x4 identity is always returned.
            return Matrix.Identity(4);
        }

        /// <summary>
        /// Gets the part identifier of the specified item.
        /// </summary>
        /// <param name="itemOrder">The item order.</param>
        /// <returns>The order.</returns>
        public int GetPartId(int itemOrder)
        {
            // There is no guard: a null map, or an order that is not present, throws
            // (KeyNotFoundException for a missing key).
            return this.assemblyItems[itemOrder].PartId;
        }
    }
}
