/*
 * Holds the three export settings: a text prefix, whether to write a STEP file, and whether to
 * shift X coordinates. Its property names are the binding keys used by FormExportOptions, so a
 * rename must be matched in the form's bindings.
 */
using System;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam
{
    [Serializable]
    public class ExportOptions : LinkOptions
    {
        #region private fields
        private string prefix;
        private bool writeStepFile;
        private bool addDeltaX;
        #endregion
        #region Constructor
        public ExportOptions() : base()
        {
            // Prefix starts as an empty string rather than null, and both flags start off.
            prefix = "";
            writeStepFile = false;
            addDeltaX = false;
        }
        #endregion
        #region Public
        public string Prefix
        {
            get { return prefix; }
            set { prefix = value; }
        }
        public bool WriteStepFile
        {
            get { return writeStepFile; }
            set { writeStepFile = value; }
        }
        public bool AddDeltaX
        {
            get { return addDeltaX; }
            set { addDeltaX = value; }
        }
        #endregion
    }
}
