/*
 * Holds an import's outcome: the exceptions gathered and the cutting sheet import infos.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Processes.Base.Link;

namespace Jalvavel.Processes.Plm.Pni
{
    public class PniJobImporterResult
    {
        public List<Exception> Exceptions { get; private set; }
        public CuttingSheetImportInfoList ImportInfos { get; set; }

        public PniJobImporterResult()
        {
            this.Exceptions= new List<Exception>();
        }
        
        /// <summary>
        /// Stores the caller's list reference directly, so passing null leaves Exceptions null.
        /// </summary>
        public PniJobImporterResult(List<Exception> exceptions)
        {
           this.Exceptions= exceptions;
        }
    }
}
