// Stand-in for the Crystal Reports runtime (CrystalDecisions), which no registry serves.
using System;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class LogOnException : EngineException
    {
        public LogOnException(string message) : base(message)
        {
        }
    }
}
