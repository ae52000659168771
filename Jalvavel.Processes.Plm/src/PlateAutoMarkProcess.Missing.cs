using System;

namespace Jalvavel.Processes.Plm
{
    // The process number that PlateAutoMarkProcess's Name is made of ("PPL." + the number) did not come with the commit.
    public partial class PlateAutoMarkProcess
    {
        private static int ProcessID => throw new NotSupportedException("PlateAutoMarkProcess.ProcessID: its value did not come with the commit");
    }
}
