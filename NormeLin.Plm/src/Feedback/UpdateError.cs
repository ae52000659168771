using System;

namespace NormeLin.Plm.Feedback
{
    /// <summary>
    /// These are flags, so several update steps can fail together, e.g. Feedback | Alarm = 9.
    /// </summary>
    [Flags]
    public enum UpdateError
    {
        None = 0,
        Feedback = 1,
        Point = 2,
        RTM = 4,
        Alarm = 8,
        // Other versions' names of None (no step failed), as the feedback imports (100) compare with them.
        OK = None,
        Success = None,
        Noerror = None,
        NOERROR = None,
    }

}
