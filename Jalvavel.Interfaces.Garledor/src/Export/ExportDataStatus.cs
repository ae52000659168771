/*
 * Carries a status code and message text returned by an export step, with GetResult turning the
 * code into a pass or fail flag.
 */
namespace Jalvavel.Interfaces.Garledor.Export
{
    using System;

    [Serializable]
    public class ExportDataStatus
    {    
        public ExportDataStatus()
        {
            this.Status = "";
            this.Text   = "";
        }
      
        public string Status { get; set; }
 
        public string Text { get; set; }

        public bool GetResult()
        {
            // Null or empty counts as failure; otherwise the upper-cased code must equal "OK", so
            // "ok" passes but "OK " fails.
            if (string.IsNullOrEmpty(Status)) return false;
            return Status.ToUpper() == "OK";
        }
    }
}
