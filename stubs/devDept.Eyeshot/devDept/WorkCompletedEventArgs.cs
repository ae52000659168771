// Stand-in for the devDept Eyeshot library (devDept), which no registry serves.
using System;

namespace devDept
{
    /// <summary>The job that a workspace has completed.</summary>
    public class WorkCompletedEventArgs : EventArgs
    {
        public WorkCompletedEventArgs(Eyeshot.WorkUnit workUnit)
        {
            WorkUnit = workUnit;
        }

        public Eyeshot.WorkUnit WorkUnit { get; }
    }
}
