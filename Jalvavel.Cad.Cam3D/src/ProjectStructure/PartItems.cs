namespace Jalvavel.Cad.Cam3D.ProjectStructure
{
    /// <summary>
    /// Container of <see cref="PartItem"/>.
    /// </summary>
    public class PartItems : Cam3DItem<PartItem>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PartItems"/> class.
        /// </summary>
        public PartItems()
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Performs a deep expand, including drawings that are referenced in assemblies that reference the part that contains
        /// this <see cref="PartItems"/>.
        /// </summary>
        public void Expand()
        {
            // The owning part is found through the first item, so an empty collection is left
            // unchanged.
            var item = this.Items.FirstOrDefault();
            if (item is not { })
            {
                return;
            }

            var part = item.GetPart();
            if (part is not { })
            {
                return;
            }

            List<Assembly> assemblies = part.GetAssemblies();
            if (assemblies is not { })
            {
                return;
            }

            // Every item of every assembly that uses the part is fanned out over each AssemblyItem
            // of that assembly. For example, 2 AssemblyItems times 3 PartItems gives 6 new items.
            List<PartItem> expItems = (from a in assemblies
                                       from ai in a.AssemblyItems
                                       select from x in GetPartItems(a, ai) select x).SelectMany(x => x).ToList();

            // The current items are replaced, not merged, so the original direct references are
            // lost after expanding.
            this.Clear();
            this.AddRange(expItems);

            // HELPERS:

            static IEnumerable<PartItem> GetPartItems(Assembly ass, AssemblyItem assItem)
            {
                // With a single assembly instance, placement data is kept only for items that also
                // have quantity 1, because a matrix or guid cannot describe several copies.
                if (assItem.Quantity == 1)
                {
                    // Id is reset to 0 so each copy counts as a new, unsaved item linked to its
                    // assembly and assembly item.
                    return ass.PartItems.Select(a => new PartItem(a)
                    {
                        Id = 0,
                        AssemblyId = ass.Id,
                        AssemblyItemId = assItem.Id,
                        Matrix = a.Quantity == 1 ? a.Matrix : null,
                        InternalGuid = a.Quantity == 1 ? a.InternalGuid : null,
                        ExternalGuid = a.Quantity == 1 ? a.ExternalGuid : null
                    }).ToArray();
                }

                // This is only a debug message; the expansion still goes on below.
                String.Format("Export only supporting ASSEMBLIES with QUANTITY = 1! I have deteceted in: {0}", ass.Name).DebugPrint();

                // Placement data is not overridden here, and each item's quantity is multiplied by
                // the assembly item's.
                return ass.PartItems.Select(a => new PartItem(a)
                {
                    Id = 0,
                    AssemblyId = ass.Id,
                    AssemblyItemId = assItem.Id,
                    Quantity = assItem.Quantity * a.Quantity
                }).ToArray();
            }
        }

        /// <summary>
        /// Determines whether the specified<see cref="Object"/>, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="Object"/> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified<see cref="object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(ICam3DItem other)
        {
            // Any object that is not a PartItems, including null, compares unequal.
            if (other is PartItems partItems && partItems != null)
            {
                //If they don't have the same amount of items, we know the're not equal
                if (this.Items.Count != partItems.Items.Count)
                {
                    return false;
                }

                //Second, we check whether any item is missing in the other collection
                if (this.Except(partItems).Count() != 0)
                {
                    // Except uses set semantics, so duplicates collapse. Lists like [A,A,B] and
                    // [A,B,B] have equal counts and still compare equal.
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Collapses the items of one assembly that share the same placement into one item whose
        /// quantity is their sum; the matrix is kept, the assembly item and the guids only when
        /// the group has a single member.
        /// </summary>
        public void GroupByAssemblyIdKeepMatrix()
        {
            // Matrices are compared within their own precision, so the groups are gathered by hand.
            var groups = new List<List<PartItem>>();
            foreach (var item in this.Items)
            {
                var group = groups.FirstOrDefault(g => g[0].AssemblyId == item.AssemblyId
                    && (g[0].Matrix is null ? item.Matrix is null : g[0].Matrix!.Equals(item.Matrix!)));
                if (group is null)
                    groups.Add(new List<PartItem> { item });
                else
                    group.Add(item);
            }

            var groupedItems = groups.Select(g => new PartItem(g[0])
            {
                AssemblyItemId = g.Count <= 1 ? g[0].AssemblyItemId : -1,
                AssemblyPositionKey = g.Count <= 1 ? g[0].AssemblyPositionKey : null,
                InternalGuid = g.Count <= 1 ? g[0].InternalGuid : null,
                ExternalGuid = g.Count <= 1 ? g[0].ExternalGuid : null,
                Quantity = g.Sum(x => x.Quantity)
            }).ToList();

            this.Clear();
            this.AddRange(groupedItems);
        }

        #endregion Methods
    }
}
