using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.Lotting
{
    /// <summary>
	/// Class list of <see cref="JobComposition"/> objects.
	/// </summary>
	public class JobCompositions : Cam3DList<JobComposition>
	{
        /// <summary>
		/// Gets the collection of JobComposition as a standard Collection of JobComposition.
		/// </summary>
        public override List<JobComposition> Items
        {
            get
            {
                // Returns a new list on every call, so adding to or removing from the result never
                // changes this collection, and each access copies every element.
                return new List<JobComposition>(this);
            }
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="JobCompositions"/> class.
		/// </summary>
		public JobCompositions() : base(ItemType.JobComposition)
		{
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="JobCompositions"/> class, cloning it from the specified argument.
        /// </summary>
        /// <param name="clone"><see cref="JobCompositions"/> object to clone from.</param>
        public JobCompositions(JobCompositions clone) : base(clone)
        {
            // The base constructor takes the clone's metadata; this loop adds a deep copy of each
            // element, so later edits to the copies never reach the source's jobs.
            for (int i = 0; i < clone.Count;i++ )
            {
                this.Add((JobComposition)clone[i].Clone());
            }
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>A clone of this instance.</returns>
        public override object Clone()
        {
            return new JobCompositions(this);
        }

        /// <summary>
        /// Finds an item that has the specified drawing id.
        /// </summary>
        /// <param name="drawingId">Id of associated <see cref="ProjectStructure.Drawing"/>.</param>
        /// <returns>The found <see cref="JobComposition"/>; null if not found.</returns>
        public JobComposition FindByIds(int drawingId)
        {
            JobComposition jobFound = null;
            foreach (JobComposition currentJob in this)
            {
                if (currentJob.PartId == -1)
                {
                    if (currentJob.DrawingId == drawingId)
                    {
                        if (currentJob.AssemblyId == -1)
                        {
                            jobFound = currentJob;
                            break;
                        }
                    }
                }
            }
            return jobFound;
        }

        /// <summary>
        /// Finds an item that has the specified drawing id and assembly id.
        /// </summary>
        /// <param name="drawingId">Id of associated <see cref="ProjectStructure.Drawing"/>.</param>
        /// <param name="assemblyId">Id of associated <see cref="ProjectStructure.Assembly"/>.</param>
        /// <returns>The found <see cref="JobComposition"/>; null if not found.</returns>
        public JobComposition FindByIds(int drawingId, int assemblyId)
        {
            JobComposition jobFound = null;
            foreach (JobComposition currentJob in this)
            {
                if (currentJob.PartId == -1)
                {
                    if (currentJob.DrawingId == drawingId)
                    {
                        if (currentJob.AssemblyId == assemblyId)
                        {
                            jobFound = currentJob;
                            break;
                        }
                    }
                }
            }
            return jobFound;
        }

        /// <summary>
        /// Finds an item that has the specified drawing id, assembly id and part id.
        /// </summary>
        /// <param name="drawingId">Id of associated <see cref="ProjectStructure.Drawing"/>.</param>
        /// <param name="assemblyId">Id of associated <see cref="ProjectStructure.Assembly"/>.</param>
        /// <param name="partId">Id of associated <see cref="ProjectStructure.Part"/>.</param>
        /// <returns>The found <see cref="JobComposition"/>; null if not found.</returns>
        public JobComposition FindByIds(int drawingId, int assemblyId, int partId)
        {
            JobComposition jobFound = null;
            foreach (JobComposition currentJob in this)
            {
                if (currentJob.DrawingId == drawingId)
                {
                    if (currentJob.AssemblyId == assemblyId)
                    {
                        if(currentJob.PartId == partId)
                        {
                            jobFound = currentJob;
                            break;
                        }
                    }
                }
            }
            return jobFound;
        }
    }
}
