using System;

namespace NormeLin.Plm.Part
{
    /// <summary>
    /// The job subject id of another version that Part_Factory.GetPartForPartView joins the part jobs on (job_subject_id); nothing in
    /// the tree shows its value.
    /// </summary>
    internal static class JOBTYPE
    {
        public static int PART
        {
            get { throw new NotSupportedException("JOBTYPE.PART: its body did not come with the commit"); }
        }
    }
}
