// Stand-in for the Crystal Reports runtime (CrystalDecisions), which no registry serves.
using System;

namespace CrystalDecisions.Windows.Forms
{
    public class NoExportOptionsGivenException : Exception
    {
        public NoExportOptionsGivenException(string message) : base(message)
        {
        }
    }
}
