using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.NestingData
{
    [System.Diagnostics.DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Items={this.Items.Count}]")]
    public class NestingTransformationList : Cam3DList<NestingTransformations>
    {
        public NestingTransformationList() : base(ItemType.NestingTransformationList)
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="clone">
        /// </param>
        public NestingTransformationList(NestingTransformationList clone) : base(clone)
        {
            // Each entry is cloned, so the copy and the source hold separate transformation
            // objects.
            for (int index = 0; index < clone.Count; index++)
                this.Add((NestingTransformations)clone[index].Clone());
        }

        /// <summary>
        /// Make a copy of this object
        /// </summary>
        /// <returns>Returns a copy of this object</returns>
        public override object Clone() { return new NestingTransformationList(this); }

        /// <summary>
        /// Defines typed Items property according to new renderable item (covariant typing specific to this class)
        /// </summary>
        public override List<NestingTransformations> Items
        {
            // Each call builds a new list. Adding to or removing from it does not change this
            // container.
            get { return new List<NestingTransformations>(this); }
        }

        /// <summary>
        /// Retreive list of nesting transformations
        /// </summary>
        public List<NestingTransformations> NestingTransformations
        {
            // Same snapshot as Items. Changes to the returned list are not written back.
            get { return new List<NestingTransformations>(this); }
        }


        /// <summary>
        /// Find nesting transformation item by it's nesting Id
        /// </summary>
        /// <param name="nestingId"></param>
        /// <returns></returns>
        public NestingTransformations FindByNestingId(int nestingId)
        {
            // Linear scan in list order. If several entries share an id, the first one wins.
            // Returns null when none match.
            foreach (NestingTransformations nestTrans in this) if (nestTrans.NestingId == nestingId) return nestTrans;
            return null;
        }

        /// <summary>
        /// Find nesting transformation item by the cutting sheet of its nesting
        /// </summary>
        /// <param name="cuttingSheet"></param>
        /// <returns></returns>
        public NestingTransformations FindByCuttingSheet(int cuttingSheet)
        {
            // Without an owning Cam3D no nesting can be resolved, so the result is always null.
            if (ItemCam3D != null)
            {
                // Entries with a negative NestingId are skipped. The first entry whose nesting has
                // a matching CuttingSheet is returned, with one nesting lookup per entry.
                foreach (NestingTransformations nestTrans in this)
                    if (nestTrans.NestingId > -1)
                    {
                        Optimizing.Nesting nesting = ItemCam3D.Optimizing.Nestings.GetItemById(nestTrans.NestingId);
                        if (nesting != null && nesting.CuttingSheet == cuttingSheet) return nestTrans;
                    }
            }
            return null;
        }

    }
}
