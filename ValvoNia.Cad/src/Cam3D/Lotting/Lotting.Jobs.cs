/*
 * Holds a list of jobs with a copy constructor that clones each job, plus linear lookups by job
 * equality and by name.
 */
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.Lotting
{

    public class Jobs : Cam3DList<Job>
    {
        public override List<Job> Items
        {
            // Returns a new list, so adding to or removing from it leaves this collection
            // unchanged.
            get { return new List<Job>(this); }
        }

        public Jobs() : base(ItemType.Job)
        {
        }

        public Jobs(Jobs clone) : base (clone)
        {
            for (int j = 0; j < clone.Count; ++j)
                this.Add((Job)clone[j].Clone());
        }

        public override object Clone() => new Jobs(this);

        public Job FindItem(Job job)
        {
            // Uses Job's == operator, so the first job with matching fields is returned even if it
            // is another instance; null when none match.
            foreach (Job s in this)
                if (s == job)
                    return s;
            return null;
        }

        public Job FindByName(string jobName)
        {
            // Exact, case-sensitive match; the first hit wins.
            foreach (Job s in this)
                if (s.Name == jobName)
                    return s;
            return null;
        }
    }
}
