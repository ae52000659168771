namespace Jalvavel.Forms.Plm.ProjectManager
{
    /// <summary>
    /// Written piece (no part holds it): the lock names that screens share so that they exclude each other on the same
    /// record. Only the one the company erection-marks options screen names: the lock it shares with the project manager.
    /// </summary>
    public static class LockMutex
    {
        /// <summary>The project design lock (its text did not come with the commit: chosen, named after itself).</summary>
        public const string LockPrefixConceptionProject = "ConceptionProject";
    }
}
