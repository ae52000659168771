/*
 * Groups the bars of one cutting sheet, starting with an empty list that SaveTo iterates.
 */
using System.Collections.Generic;

namespace Jalvavel.Interfaces.VelleTor.Base.ExportFile
{
    class CuttingSheetInfo
    {
        public List<BarInfo> BarInfoList { get; set; }

        public CuttingSheetInfo()
        {
            this.BarInfoList = new List<BarInfo>();
        }
    }
}
