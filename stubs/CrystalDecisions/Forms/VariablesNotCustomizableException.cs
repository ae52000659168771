// Stand-in for the Crystal Reports runtime (CrystalDecisions), which no registry serves.
using System;

namespace CrystalDecisions.Windows.Forms
{
    public class VariablesNotCustomizableException : Exception
    {
        public VariablesNotCustomizableException(string message) : base(message)
        {
        }
    }
}
