/*
 * Holds the number of saved rows and one success flag per element; Reset does nothing.
 */
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.Psr
{
    public class PsrImporterResult
    {
        public int NumRowSaved { get; set; } = 0;
        public List<bool> ElementResult { get; set; } = new List<bool>();


        public void Reset()
        {
        }
    }
}
