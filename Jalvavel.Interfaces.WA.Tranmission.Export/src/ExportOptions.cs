/*
 * Holds the export directory, batch file name and external program path that Export reads on each
 * run, and can copy them into an ini file.
 */
using ValvoNia.Base;
using ValvoNia.Base.Ini;
using Jalvavel.Processes.Api.Model.Link;
using System;
using System.Xml.Serialization;

using ElnoRa.Link;

namespace Jalvavel.Interfaces.WA.Tranmission.Export
{
    [Serializable]
    public class ExportOptions : LinkOptions, ITransmissionCompatibility
    {
        private string directory;

        public string Directory
        {
            get { return directory; }
            set { directory = value; }
        }

        /// <summary>
        /// Default batch file name; Export derives the sidecar and debug names from it by character
        /// position, so a three-letter extension is assumed.
        /// </summary>
        private string name = "Elaborazioni.ldl";

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string program;

        public string Program
        {
            get { return program; }
            set { program = value; }
        }

        public ExportOptions() { }

        /// <summary>
        /// Writes the three settings to the PEXPORT section; a null ini file throws
        /// ArgumentNullException before anything is written.
        /// </summary>
        public void SetCompatibility(IniFile iniFile)
        {
            if (iniFile == null)
                throw new ArgumentNullException("iniFile");

            iniFile.SetString("PEXPORT", "ExportDir", directory);
            iniFile.SetString("PEXPORT", "Name", name);
            iniFile.SetString("PEXPORT", "Program", program);
        }
    }
}
