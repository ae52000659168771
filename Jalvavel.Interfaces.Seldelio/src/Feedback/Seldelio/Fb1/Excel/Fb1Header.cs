/*
 * Builds the single header line of eight column names that Export writes into row 0 of the
 * workbook.
 */
using Jalvavel.Interfaces.Feedback.Seldelio.Fb2.Excel;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Feedback.Seldelio.Fb1.Excel
{
    
    internal class Fb1Header : Header
    {
        private readonly List<string> FIELDS_NAMES = new List<string>()
        {
            "Id","Part_Number","Operation","Equipment_Number","Machine_Used_Time","CL_No_Col", "Recipe","Note" 
        };

        public Fb1Header() : base()
        {
            // Export reads headerLines[0], so this line must exist before any names are added.
            this.headerLines.Add(new HeaderLine());

            for (int i = 0; i < FIELDS_NAMES.Count; i++)
                this.headerLines[0].Items.Add(FIELDS_NAMES[i]);
        }
    }
}
