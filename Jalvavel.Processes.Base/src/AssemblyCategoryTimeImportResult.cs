/*
 * Holds the import output: times in seconds keyed by (row id, column id) pairs, and an optional
 * list of collected exceptions.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.Processes.Base
{
    public class AssemblyCategoryTimeImportResult
    {
        List<Exception> exceptions;
        public List<Exception> Exceptions { get { return exceptions; } set { exceptions = value; } }

        Dictionary<Tuple<int, int>, double> dicTimes; // Id Category to Id Component
        public Dictionary<Tuple<int, int>, double> DicTimes { get { return dicTimes; } set { dicTimes = value; } }
    }
}
