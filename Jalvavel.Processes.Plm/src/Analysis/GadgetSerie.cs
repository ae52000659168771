/*
 * Pairs a series name with its sequence of chart points.
 */
using ElnoRa.Chart;
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.Analysis
{
    public class GadgetSerie
    {
        public string Name
        {
            get;
            set;
        }

        public IEnumerable<IPoint> Points
        {
            get;
            set;
        }
    }
}
