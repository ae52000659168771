/*
 * Typed list of PartHoleOption items, built with ItemType.PartHoleOption. Copying clones each
 * option and adds it, so the new list holds its own option objects.
 */
using System.Collections.Generic;

using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Cam3D.Toolings
{
    public class PartHoleOptions : Cam3DList<PartHoleOption>
    {
        /// <summary>
        /// Each read returns a new List of the current items, so adding to or removing from it
        /// leaves this collection unchanged.
        /// </summary>
        public override List<PartHoleOption> Items { get => new List<PartHoleOption>(this); }

        public PartHoleOptions() : base(ItemType.PartHoleOption) { }
        public PartHoleOptions(PartHoleOptions clone) : base(clone)
        {
            for (int b = 0; b < clone.Count; b++)
                this.Add((PartHoleOption)clone[b].Clone());
        }
        public override object Clone() { return new PartHoleOptions(this); }
    }
}
