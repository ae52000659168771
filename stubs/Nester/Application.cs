// Stand-in for Nester.Application of the CAM program's automation API (no registry serves it); only the members the project calls.
using System.Collections.Generic;

namespace Nester
{
    // The nester program: it keeps the macros it is asked to run and runs none.
    public class Application
    {
        public List<string> Macros { get; } = new List<string>();

        public void RunMacro(string macroFile)
        {
            Macros.Add(macroFile);
        }

        public void Close()
        {
        }
    }
}
