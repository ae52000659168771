using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Cam3D.Fabrication
{
    /// <summary>
    /// List of the jobs that belong to one fabrication plan.
    /// </summary>
    public class FabricationJobs : Cam3DList<FabricationJob>
    {
        #region Internal types declaration
        #endregion
        #region Fields declaration
        #endregion
        #region Properties
        public override List<FabricationJob> Items
        {
            get
            {
                // Returns a fresh shallow copy on every call, so changes to the returned list do
                // not affect this collection.
                return new List<FabricationJob>(this);
            }
        }
        #endregion
        #region Constructor / Destructor declaration
        public FabricationJobs() : base(ItemType.FabricationJob)
        {
        }

        /// <summary>
        /// Define a new instance of the <see cref="FabricationJobs"/>  class from another instance of the class.
        /// </summary>
        /// <param name="clone">the clone.</param>
        public FabricationJobs(FabricationJobs clone) : base(clone)
        {
            // Every job is cloned deeply, including its item list.
            for (int i = 0; i < clone.Count; i++)
            {
                this.Add((FabricationJob)clone[i].Clone());
            }
        }
        #endregion
        #region Methods
        public override object Clone()
        {
            return new FabricationJobs(this);
        }

        /// <summary>
        /// Find the specified fabrication job.
        /// </summary>
        /// <param name="job">Specify the fabrication job to look for.</param>
        /// <returns>the matching fabrication job if any; otherwise null.</returns>
        public FabricationJob FindItem(FabricationJob job)
        {
            foreach (var item in this)
            {
                // Jobs compare equal by Name only. This returns the first job with the same name,
                // even if its items differ.
                if (item == job)
                {
                    return item;
                }
            }
            return null;
        }
        #endregion
    }
}
