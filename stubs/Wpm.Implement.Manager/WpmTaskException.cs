// Stand-in for Wpm.Implement.Manager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using System;

namespace Wpm.Implement.Manager
{
    /// <summary>The failure of an engine job (a WpmTask) or of an engine request.</summary>
    public class WpmTaskException : Exception
    {
        public WpmTaskException(string message) : base(message) { }

        public WpmTaskException(string message, Exception innerException) : base(message, innerException) { }
    }
}
