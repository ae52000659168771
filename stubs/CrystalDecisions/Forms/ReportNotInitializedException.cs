// Stand-in for the Crystal Reports runtime (CrystalDecisions), which no registry serves.
using System;

namespace CrystalDecisions.Windows.Forms
{
    public class ReportNotInitializedException : Exception
    {
        public ReportNotInitializedException(string message) : base(message)
        {
        }
    }
}
