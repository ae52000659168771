// The collapsed expander image holder that the current-jobs list's job row (EmployeeJob.Expand) reads under this name; written from that caller.
using System;
using System.Drawing;

namespace Jalvavel.WorkshopAssistant.Modules
{
    /// <summary>
    /// EmployeeJob shows InputFeedback.Image on a collapsed job that has detail rows. Nothing shows the image this name
    /// stands for, so its read throws.
    /// </summary>
    public partial class MachineSelectedEventArgs
    {
        public static class InputFeedback
        {
            public static Image Image => throw new NotImplementedException("MachineSelectedEventArgs.InputFeedback.Image: no piece shows the expander image it stands for.");
        }
    }
}
