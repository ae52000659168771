/*
 * Holds the loader's output table, set once in the constructor, and a settable list of exceptions
 * from the run; Data is null when no ids were given.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Jalvavel.Processes.Plm.Analysis
{
    public class PartToolingProdLoaderResult
    {
        public List<Exception> Exceptions { get; set; }
        public DataTable Data { get; private set; }

        public PartToolingProdLoaderResult(DataTable data)
        {
            Data = data;
        }
    }

}
