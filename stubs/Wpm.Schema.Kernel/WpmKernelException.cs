// Stand-in for Wpm.Schema.Kernel (the CAM engine's schema kernel), which no registry serves: only what the CAM wrapper calls.
using System;

namespace Wpm.Schema.Kernel
{
    public class WpmKernelException : Exception
    {
        public WpmKernelException() { }
        public WpmKernelException(string message) : base(message) { }
    }
}
