/*
 * Holds the settings for a Pni job import, with defaults for every value except the two paths and
 * the progress method invoker.
 */
using System;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Processes.Plm.Pni
{
    public class PniJobImporterArgs
    {
        public int LinkId { get; set; } = -1;
        public String ZipFilePath { get; set; }
        public String ImportSourcePath { get; set; }
        public Boolean SourcePathIsFullPath { get; set; } = false;
        public Boolean ImportNestings { get; set; } = true;
        /// <summary>
        /// Read from Param.Unite each time an args object is constructed.
        /// </summary>
        public Unite Unit { get; set; } = Param.Unite;

        #region forProgressDisplay
        public IMethodInvoker MethodInvoker { get; set; } 
        #endregion

    }
}
