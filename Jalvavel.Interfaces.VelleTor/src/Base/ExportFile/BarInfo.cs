/*
 * Pairs a bar summary with its cuts; a new instance starts with a blank summary and an empty cut
 * list.
 */
using System.Collections.Generic;

namespace Jalvavel.Interfaces.VelleTor.Base.ExportFile
{
    class BarInfo
    {
        public BarMain BarMain { get; set; }
        public List<BarCut> BarCutList { get; set; }

        public BarInfo()
        {
            this.BarMain = new BarMain();
            this.BarCutList = new List<BarCut>();
        }
    }
}
