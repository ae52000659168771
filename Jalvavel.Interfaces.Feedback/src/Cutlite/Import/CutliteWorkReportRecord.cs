/*
 * Holds one work report read from the machine database during an import.
 */
using Jalvavel.Interfaces.Feedback.Cutlite.DataBase;

namespace Jalvavel.Interfaces.Feedback.Cutlite.Import
{
    internal sealed class CutliteWorkReportRecord
    {
        public WorkReport WorkReport { get; set; }
    }
}
