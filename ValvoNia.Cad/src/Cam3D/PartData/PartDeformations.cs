using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace ValvoNia.Cad.Cam3D.PartData
{
    /// <summary>
    /// An ordered collection of <see cref="PartDeformation"/>.
    /// </summary>
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, PartId={this.partId}, Deformations={this.Deformations.Count}]")]
    public class PartDeformations : Cam3DList<PartDeformation>
    {
        //Properties
        #region Properties (3) 

        /// <summary>
        /// Returns a List&lt;PartDeformation&gt;.
        /// </summary>
        /// <value>A List&lt;PartDeformation&gt; value.</value>
        public override List<PartDeformation> Items
        {
            get
            {
                // Returns a new snapshot list each time; changing it does not change this
                // collection.
                return new List<PartDeformation>(this);
            }
        }

        /// <summary>
        /// Gets or sets the unique id of the <see cref="ProjectStructure.Part"/> this <see cref="PartDeformations"/> and <see cref="PartDeformation"/> belongs to.
        /// </summary>
        public int PartId { get { return this.partId; } set { this.partId = value; } }

        /// <summary>
        /// -1 means no part has been assigned yet; GetPart treats any value of -1 or below as
        /// unassigned.
        /// </summary>
        private int partId = -1;//-1 = Undefined = Click on a part to set the id!

        /// <summary>
        /// Gets a List of <see cref="PartDeformation"/>.
        /// </summary>
        public List<PartDeformation> Deformations
        {
            get
            {
                return new List<PartDeformation>(this);
            }
        }

        #endregion Properties 
        #region Constructors (3) 

        /// <summary>
        /// Initializes a new instance of the PartDeformations class.
        /// </summary>
        public PartDeformations()
            : base(ItemType.PartDeformation)
        {
            // Kept at -1 so the partId constructor can chain to this one and then override the
            // value.
            this.partId = -1;
        }

        /// <summary>
        /// Initializes a new instance of the PartDeformations class.
        /// </summary>
        /// <param name="partId">The unique id of the <see cref="ProjectStructure.Part"/> this <see cref="PartDeformations"/> and <see cref="PartDeformation"/> belongs to.</param>
        public PartDeformations(int partId)
            : this()
        {
            this.partId = partId;
        }

        /// <summary>
        /// Initializes a new instance of the PartDeformations class.
        /// </summary>
        /// <param name="clone">A PartDeformations to clone.</param>
        public PartDeformations(PartDeformations clone)
            : base(clone)
        {
            // The part id is copied along with the deformations, so a clone belongs to the same
            // part.
            this.partId = clone.PartId;

            for (int i = 0; i < clone.Count; i++)
            {
                // Each PartDeformation is cloned so the copy and the source do not share items.
                Add((PartDeformation)clone[i].Clone());
            }
        }

        #endregion Constructors 
        #region Methods (2) 

        /// <summary>
        /// Gets a complete copy of this PartDeformations instance.
        /// </summary>
        /// <returns>An Object value.</returns>
        public override object Clone()
        {
            return new PartDeformations(this);
        }

        /// <summary>
        /// Returns the <em><see cref="ProjectStructure.Part"/></em> from the <em>project structure</em> for this partId.
        /// </summary>
        /// <returns>The PartEntity form the structure if found; otherwise null.</returns>
        public ValvoNia.Cad.Cam3D.ProjectStructure.Part GetPart()
        {
            // An unassigned id never reaches the project structure lookup; the method returns null
            // instead.
            if (this.partId > -1)
            {
                // Without an owning ItemCam3D there is no project structure to search, so null is
                // returned.
                if (this.ItemCam3D != null)
                    return ItemCam3D.ProjectStructure.Parts.GetItemById(this.partId);
                else
                    return null;
            }

            return null;
        }

        #endregion Methods 
    }// PartDeformations
}
