// Stand-in for the Crystal Reports runtime (CrystalDecisions), which no registry serves.
using System;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class EngineException : Exception
    {
        public EngineException(string message) : base(message)
        {
        }

        public int ErrorID { get; set; }
    }
}
