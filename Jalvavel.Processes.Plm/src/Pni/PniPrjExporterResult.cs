/*
 * Holds exporter results as a map from integer key to string, which always starts empty.
 */
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.Pni
{
    public class PniPrjExporterResult
    {
        public Dictionary<int, string> dctResult;

        public PniPrjExporterResult()
        {
            dctResult = new Dictionary<int, string>();
        }
    }
}
