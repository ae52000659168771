using Jalvavel.Logic.Objects.Diag;
using System;
using System.Collections.Generic;

namespace Jalvavel.Logic.Repositories.Diag
{
    /// <summary>
    /// The system checks of the diagnostic run (no piece held it): the host the backend runs on, reported as the
    /// service's host diagnostics report it (machine, operating system, runtime, current directory), each entry Ok.
    /// </summary>
    internal class SystemDiagnosticRepository : RepositoryBase, ISystemDiagnosticRepository
    {
        public IEnumerable<IDiagnostic> RunDiagnostic()
        {
            return new List<IDiagnostic>
            {
                new Diagnostic { Message = "Host name: " + Environment.MachineName },
                new Diagnostic { Message = "OS Version: " + Environment.OSVersion },
                new Diagnostic { Message = "Operating system 64 bit: " + Environment.Is64BitOperatingSystem },
                new Diagnostic { Message = "Runtime version: " + Environment.Version },
                new Diagnostic { Message = "Current directory: " + Environment.CurrentDirectory }
            };
        }
    }
}
