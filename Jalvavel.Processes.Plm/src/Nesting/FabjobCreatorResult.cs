/*
 * Pairs the exceptions collected during a run with optional import information. The
 * single-argument constructor leaves ImportInfos null.
 */
using Jalvavel.Processes.Base.Link;
using System;
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.Nesting
{
    public class FabjobCreatorResult
    {
        public List<Exception> Exceptions { get; private set; }
        /// <summary>
        /// A public field rather than a property, so callers can still assign it after
        /// construction.
        /// </summary>
        public CuttingSheetImportInfoList ImportInfos = null;

        public FabjobCreatorResult(List<Exception> exceptions)
        {
            Exceptions = exceptions;
        }
        public FabjobCreatorResult(List<Exception> exceptions, CuttingSheetImportInfoList importInfos)
        {
            Exceptions = exceptions;
            ImportInfos = importInfos;
        }
    }
}
