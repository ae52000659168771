// Stand-in for the Crystal Reports runtime (CrystalDecisions), which no registry serves.
using System;

namespace CrystalDecisions.Windows.Forms
{
    public class RequiredParameterException : Exception
    {
        public RequiredParameterException(string message) : base(message)
        {
        }
    }
}
