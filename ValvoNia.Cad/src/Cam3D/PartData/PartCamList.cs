using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.PartData
{
    /// <summary>
    /// An ordered collection of <see cref="PartCam"/>.
    /// </summary>
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Items={this.Items.Count}]")]
    public class PartCamList : Cam3DList<PartCam>
    {
        //Properties
        #region Properties (2) 

        /// <summary>
        /// Returns a List&lt;PartCam&gt;.
        /// </summary>
        /// <value>A List&lt;PartCam&gt; value.</value>
        public override List<PartCam> Items
        {
            get
            {
                // Each read builds a new snapshot list, so adding to or removing from the returned
                // list leaves this collection unchanged.
                return new List<PartCam>(this);
            }
        }


        /// <summary>
        /// Gets a list of <see cref="PartCam"/>.
        /// </summary>
        public List<PartCam> PartCams
        {
            get
            {
                // Same snapshot as Items; callers that read this in a loop allocate a new list on
                // every access.
                return new List<PartCam>(this);
            }
        }

        #endregion Properties 

        // Methods
        #region Constructors (2) 

        /// <summary>
        /// Initializes a new instance of the PartCamList class.
        /// </summary>
        public PartCamList()
            : base(ItemType.PartCamList)
        {
        }


        /// <summary>
        /// Initializes a new instance of the PartCamList class.
        /// </summary>
        /// <param name="clone">A PartCamList to clone.</param>
        public PartCamList(PartCamList clone)
            : base(clone)
        {
            for (int i = 0; i < clone.Count; i++)
            {
                // Each PartCam is cloned before it is added, so the copy shares no items with the
                // source and edits to one never reach the other.
                Add((PartCam)clone[i].Clone());
            }
        }

        #endregion Constructors 

        // Methods
        #region Methods (3) 

        /// <summary>
        /// Gets a complete copy of this PartCamList instance.
        /// </summary>
        /// <returns>An Object value.</returns>
        public override object Clone()
        {
            // Deep copy through the copy constructor, so the result holds cloned PartCam items
            // rather than the same instances.
            return new PartCamList(this);
        }

        /// <summary>
        /// Returns a <see cref="PartCam"/> with the specified Part Id.
        /// </summary>
        /// <param name="partId">Id identifying the <see cref="T:PartCam"/> to find.</param>
        /// <returns>The <see cref="T:Machining.PartCam"/> with the specified Id, or null if not found.</returns>
        public PartCam FindByPartId(int partId)
        {
            PartCam foundObject = null;

            // Linear scan in list order; with duplicate part ids the first match wins, and an
            // empty list returns null.
            foreach (var item in this)
            {
                //Found
                if (item.PartId == partId)
                {
                    foundObject = item;
                    break;//Exit the loop.
                }
            }

            return foundObject;
        }

        /// <summary>
        /// Returns a <see cref="PartCam"/> with the specified Part Name.
        /// </summary>
        /// <param name="partName">The part name to search for.</param>
        /// <returns>A <see cref="PartCam"/> if found; otherwise <see langword="null"/>.</returns>
        public PartCam FindByPartName(string partName)
        {
            // Part lookup goes through the project structure because a PartCam holds only the part
            // id, not its name.
            ValvoNia.Cad.Cam3D.ProjectStructure.Part foundPart = null;

            // Without an owning ItemCam3D there is no project structure to resolve names against,
            // so the method returns null.
            if (ItemCam3D != null)
            {
                foreach (var item in this)
                {
                    //Next item because we can not find the part anyway.
                    if (item.PartId <= -1)
                        continue;

                    // The match is an exact, case-sensitive string comparison of the part name;
                    // the first PartCam whose part has that name is returned.
                    foundPart = ItemCam3D.ProjectStructure.Parts.GetItemById(item.PartId);

                    //Next item because we can not find the part anyway.
                    if (foundPart == null)
                        continue;

                    //Found
                    if (foundPart.Name == partName)
                        return item;
                }
            }
            return null;
        }

        #endregion Methods
    }// PartCamList
}
