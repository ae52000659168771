using System;

namespace Jalvavel.Processes.Plm.DataChecker.Parts
{
    // The piece of PartGuidChecker that runs the check (OnRun: reading the drawings and associations of the projects
    // and calling the helpers of PartGuidChecker.cs) did not come with the commit.
    public partial class PartGuidChecker
    {
        protected override void OnRun(RunParam<object, object> param) => throw new NotSupportedException("PartGuidChecker.OnRun: its body did not come with the commit");
    }
}
