namespace Jalvavel.Interfaces.Evvetia.Base
{
    /// <summary>
    /// The names the job line reads and prints by. No piece gives their values: chosen.
    /// </summary>
    public partial class EvvetiaJobLine
    {
        // Splits the project column "project/drawing" into the project and the drawing name (chosen).
        private const char DRAWING_SEPARATOR = '/';

        // The labels and separators of ToString (chosen).
        private const string PART_JOB_INFORMATION = "Job: ";
        private const string PART_PROJECT_INFORMATION = "Project: ";
        private const string PART_HEADER_INFORMATION = "Drawing: ";
        private const string PART_NAME_INFORMATION = "Part: ";
        private const string PART_QUANTITY_INFORMATION = "Quantity: ";
        private const string PART_DATE_INFORMATION = "Date: ";
        private const string PART_SEPARATOR = ", ";
        private const string PART_END_SEPARATOR = "";
    }
}
