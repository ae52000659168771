/*
 * Reads an Xbim model in a fixed sequence defined here and filled in by subclasses. The
 * constructor rejects a null model, file name or options and stores them. ReadModel clears the
 * shared protected log, runs Initialize, ReadData and AnalyzeData in that order, and then hands
 * back whatever those steps wrote to the log.
 */
using Xbim.IO;
using ValvoNia.Cad.Macro.Ini;
using System;

namespace ValvoNia.Cad.Ifc
{
    /// <summary>
    /// Handles Access to an Ifc-File
    /// </summary> 
    internal abstract class IfcData
    {
        #region internal field(s)
        protected string fileName;
        protected IfcConverterOptions options;
        protected XbimModel model = default;
        /// <summary>
        /// Collects the messages written during one ReadModel call; subclass steps write here and
        /// ReadModel returns it.
        /// </summary>
        protected string log;


        #endregion internal field(s)

        #region internal properties

        internal XbimModel Model => model;
        internal IfcConverterOptions Options => options;

        #endregion internal properties

        #region internal function(s)

        internal IfcData(XbimModel model, string fileName, IfcConverterOptions options)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));
            if (fileName == null)
                throw new ArgumentNullException(nameof(fileName));
            if (options == null)
                throw new ArgumentNullException(nameof(options));
            //---------------------
            this.model = model;
            this.options = options;
            this.fileName = fileName;
        }
        internal virtual void ReadModel(out string log)
        {
            // Clearing first keeps messages from an earlier ReadModel call out of this result.
            this.log = string.Empty;
            //------------------
            Initialize();
            // Reading comes after Initialize, and analysis only runs once the data has been read.
            ReadData();
            AnalyzeData();
            log = this.log;
        }
        #endregion internal function(s)

        #region protected function(s)

        protected abstract void Initialize();
        protected abstract void ReadData();
        protected abstract void AnalyzeData();

        #endregion protected function(s)

    }
   
}
