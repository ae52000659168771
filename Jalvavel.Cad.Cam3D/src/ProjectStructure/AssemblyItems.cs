using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Cad.Cam3D.Exceptions;

namespace Jalvavel.Cad.Cam3D.ProjectStructure;

/// <summary>
/// Collection of assembly item references belonging to an <see cref="Assembly"/>.
/// </summary>
public class AssemblyItems : Cam3DItem<AssemblyItem>
{
    public AssemblyItems() : base()
    {
    }

    /// <summary>
    /// Groups the assembly item collection by each assembly's <see cref="AssemblyItem.DrawingId"/>
    /// </summary>
    public void GroupByDrawingId()
    {
        // Items sharing a DrawingId collapse into one new item whose Quantity is their sum; Matrix
        // and both GUIDs survive only when the group has a single member, since several placements
        // have no one matrix. Two items with DrawingId 4 and quantities 2 and 3 become one item
        // with Quantity 5 and no Matrix.
        var groupedItems = Items.GroupBy(ai => ai.DrawingId)
                    .ToDictionary(
                        g => new AssemblyItem() { DrawingId = g.Key, Matrix = g.Count() <= 1 ? g.Select(x => x.Matrix).FirstOrDefault() : null, InternalGuid = g.Count() <= 1 ? g.Select(x => x.InternalGuid).FirstOrDefault() : null, ExternalGuid = g.Count() <= 1 ? g.Select(x => x.ExternalGuid).FirstOrDefault() : null, Quantity = g.Sum(x => x.Quantity) },
                        g => g.Select(ai => ai.Id).ToList()
                    );
        // The new item ids are not known yet, so part items are renumbered by group position; this
        // relies on AddRange keeping key order and the collection giving the added items ids in
        // that same order.
        var renumber = new List<Action>();
        int idx = 0;
        foreach (var item in groupedItems.Keys)
        {
            groupedItems[item].ForEach(oldId =>
            {
                // The old items are still in the collection here; the lookups must run before
                // Clear at the end.
                var ass = GetById(oldId);
                if (ass == null)
                {
                    return;
                }

                var pis = ass.GetPartItems();
                if (pis == null)
                {
                    return;
                }

                int newId = idx;
                renumber.Add(() => pis.ForEach(pi => pi.AssemblyItemId = newId));
            });
            idx++;
        }
        renumber.ForEach(r => r());
        // The old items are dropped only after every part item has been renumbered, because
        // GetById and GetPartItems need them.
        Clear();
        AddRange(groupedItems.Keys);
    }

    public bool Equals(ICam3DItem other)
    {
        // Equality compares count and set difference, so duplicates in this collection are not
        // counted separately.
        if (other is not AssemblyItems || Items.Count != ((AssemblyItems)other).Items.Count || this.Except((AssemblyItems)other).Count() != 0)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Explodes a grouped item so that each assembly item points to a different part item.
    /// </summary>
    /// <exception cref="Cam3DException">Cam3D or <see cref="Part"/> is <see langword="null"/></exception>
    public void ExplodeByPartItem()
    {
        if ((Cam3D == null) || (Cam3D.ProjectStructure.Parts == null))
        {
            throw new Cam3DException("Cam3D or part is null");
        }

        // A negative quantity yields no items and zero yields none either, so such items are left
        // as they are; an item with Quantity 3 yields three items of Quantity 1
        // without a Matrix.
        Func<AssemblyItem, IEnumerable<AssemblyItem>> explodeItem = item => Enumerable.Range(0, Math.Max(0, item.Quantity)).Select(_ => new AssemblyItem(item) { Matrix = (item.Quantity == 1 ? item.Matrix : null), InternalGuid = (item.Quantity == 1 ? item.InternalGuid : null), ExternalGuid = (item.Quantity == 1 ? item.ExternalGuid : null), Quantity = 1, });

        List<Part> parts = [];
        foreach (var assItem in Items.ToList())
        {
            List<AssemblyItem> newAssItems = explodeItem(assItem).ToList();
            if (newAssItems.Count == 0)
            {
                continue;
            }
            // Parts accumulate across iterations, so part items of earlier assembly items are also
            // scanned, but the Id filter keeps only those of the current one.
            parts.AddRange(assItem.GetParts() ?? []);
            var partItems = assItem.GetPartItems();
            // The new items are added first, so that they have their ids before part items point
            // at them; the loop runs over the earlier snapshot and does not see them.
            Remove(assItem.Id);
            AddRange(newAssItems);
            foreach (var pi in from Part part in parts
                               from PartItem pi in part.PartItems
                               where pi.AssemblyId == Parent?.Id && pi.AssemblyItemId == assItem.Id
                               select pi)
            {
                // The first new item takes over the existing part items; only the extra copies
                // receive cloned part items below.
                pi.AssemblyItemId = newAssItems[0].Id;
            }
            // The first new item keeps the original placement data, even when the quantity was
            // above one.
            newAssItems[0].Matrix = assItem.Matrix;
            newAssItems[0].Quantity = 1;
            newAssItems[0].InternalGuid = assItem.InternalGuid;
            newAssItems[0].ExternalGuid = assItem.ExternalGuid;
            if (partItems != null)
            {
                foreach (var newAssItem in newAssItems.Skip(1))
                {
                    foreach (var pi in partItems)
                    {
                        PartItem newItem = new(pi)
                        {
                            AssemblyId = Parent?.Id ?? -1,
                            AssemblyItemId = newAssItem.Id,
                            InternalGuid = null,
                            ExternalGuid = null,
                        };
                        pi.GetPart()?.PartItems.Add(newItem);
                    }
                }
            }
        }
    }
}
