using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Cam3D.Fabrication
{
    /// <summary>
    /// List of the fabrication items that belong to one job.
    /// </summary>
    public class FabricationItems : Cam3DList<FabricationItem>
    {
        #region Internal types declaration
        #endregion
        #region Fields declaration
        #endregion
        #region Properties
        public override List<FabricationItem> Items
        {
            get
            {
                // Returns a fresh shallow copy on every call. Adding to or removing from the
                // returned list does not change this collection.
                return new List<FabricationItem>(this);
            }
        }
        #endregion
        #region Constructor / Destructor declaration
        public FabricationItems() : base(ItemType.FabricationItem)
        {
        }

        /// <summary>
        /// Define a new instance of the <see cref="FabricationItems"/>  class from another instance of the class.
        /// </summary>
        /// <param name="clone">the clone.</param>
        public FabricationItems(FabricationItems clone) : base(clone)
        {
            // Every item is cloned, so the new list shares no FabricationItem instances with the
            // source.
            for (int i = 0; i < clone.Count; i++)
            {
                this.Add((FabricationItem)clone[i].Clone());
            }
        }
        #endregion
        #region Methods
        public override object Clone()
        {
            return new FabricationItems(this);
        }

        /// <summary>
        /// Find the specified fabrication item.
        /// </summary>
        /// <param name="fabItem">Specify the fabrication item to look for.</param>
        /// <returns>the matching fabrication item if any; otherwise null.</returns>
        public FabricationItem FindItem(FabricationItem fabItem)
        {
            foreach (var item in this)
            {
                // The match uses value equality, not reference equality. The result can therefore
                // be an equal item rather than the instance passed in. If several items are equal,
                // the first in order wins.
                if (item == fabItem)
                {
                    return item;
                }
            }
            return null;
        }
        #endregion
    }
}
