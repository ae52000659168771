/*
 * Carries a bilan analysis load outcome: the exceptions raised, the loaded tables keyed by string,
 * and a helper that returns one table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Jalvavel.Processes.Plm.Analysis
{
    public class BilanAnalysisLoaderResult
    {
        public List<Exception> Exceptions { get; set; }

        public Dictionary<string, DataTable> BilanData { get; set; }

        public BilanAnalysisLoaderResult()
        {

        }

        /// <summary>
        /// Returns the value of the dictionary's first entry, or null when BilanData is null or
        /// empty.
        /// </summary>
        public DataTable GetFirstResult()
        {
            if (this.BilanData != null)
            {
                if (this.BilanData.Count > 0)
                {
                    var data = this.BilanData.First();
                    return data.Value;
                }
            }

            return null;
        }
    }
}
