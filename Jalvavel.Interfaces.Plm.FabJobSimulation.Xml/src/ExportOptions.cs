/*
 * ExportOptions holds the export link's settings in a form that XmlSerializer can write and read.
 * Paths and the simulation model list are plain XML elements. Each bool has two properties over
 * one backing field. The string property carries the XmlElement name and writes "true" or "false".
 * The XmlIgnore bool property is the one code should use. CheckLengths, DeleteFiles and
 * SendProtectServerName default to true, the other flags to false, and the paths to empty strings.
 */
#region

using System.Collections.Generic;
using System.Xml.Serialization;
using Jalvavel.Processes.Api.Model.Link;

#endregion

namespace Jalvavel.Interfaces.Plm.FabJobSimulation.Xml
{
    [System.Serializable]
    public class ExportOptions : LinkOptions
    {
        /// <summary>
        /// Creating the list here keeps SimulationModels non-null when the XML has no
        /// SimulationModels element or the object is built in code.
        /// </summary>
        public ExportOptions()
        {
            simModels = new List<SimulationModel>();
        }

        #region Variables privées

        private string exePath = "";
        private string filesPath = "";
        private string minSimulVersion = "";
        private bool currentPathViewMode;
        private bool checkLengths = true;
        private bool showsPreview;
        private bool optimize;
        private bool existingMef;
        private bool deleteFiles = true;
        private List<SimulationModel> simModels;
        private bool sendProtectServerName = true;

        #endregion

        [XmlElement("ExePath")]
        public string ExePath
        {
            get => exePath;
            set => exePath = value;
        }

        [XmlElement("FilesPath")]
        public string FilesPath
        {
            get => filesPath;
            set => filesPath = value;
        }

        [XmlElement("MinSimulVersion")]
        public string MinSimulVersion
        {
            get => minSimulVersion;
            set => minSimulVersion = value;
        }

        /// <summary>
        /// Each model is written as a SimulationModel element inside a SimulationModels wrapper
        /// element, with the attributes and arrays defined on SimulationModel.
        /// </summary>
        [XmlArray("SimulationModels")]
        [XmlArrayItem("SimulationModel")]
        public List<SimulationModel> SimulationModels
        {
            get => simModels;
            set => simModels = value;
        }

        /// <summary>
        /// This string form exists only for serialization; reading it back goes through
        /// StringToBool, so a present but unrecognized value turns the flag off.
        /// </summary>
        [XmlElement("ShowsPreview")]
        public string SerialShowsPreview
        {
            get => BoolToString(showsPreview);
            set => showsPreview = StringToBool(value);
        }

        [XmlElement("CurrentPathViewMode")]
        public string SerialCurrentPathViewMode
        {
            get => BoolToString(currentPathViewMode);
            set => currentPathViewMode = StringToBool(value);
        }

        [XmlElement("Optimize")]
        public string SerialOptimize
        {
            get => BoolToString(optimize);
            set => optimize = StringToBool(value);
        }

        [XmlElement("CheckLengths")]
        public string SerialCheckLengths
        {
            get => BoolToString(checkLengths);
            set => checkLengths = StringToBool(value);
        }

        [XmlElement("ExistingMef")]
        public string SerialExistingMef
        {
            get => BoolToString(existingMef);
            set => existingMef = StringToBool(value);
        }

        [XmlElement("DeleteFiles")]
        public string SerialDeleteFiles
        {
            get => BoolToString(deleteFiles);
            set => deleteFiles = StringToBool(value);
        }

        /// <summary>
        /// The XML element name, not the property name, is what must match stored files, so the
        /// element name should stay as it is.
        /// </summary>
        [XmlElement("SendProtectServerName")]
        public string SerialSendProtectServerNames
        {
            get => BoolToString(sendProtectServerName);
            set => sendProtectServerName = StringToBool(value);
        }

        [XmlIgnore]
        public bool Optimize
        {
            get => optimize;
            set => optimize = value;
        }

        [XmlIgnore]
        public bool ShowsPreview
        {
            get => showsPreview;
            set => showsPreview = value;
        }

        [XmlIgnore]
        public bool CheckLengths
        {
            get => checkLengths;
            set => checkLengths = value;
        }

        [XmlIgnore]
        public bool ExistingMef
        {
            get => existingMef;
            set => existingMef = value;
        }

        [XmlIgnore]
        public bool DeleteFiles
        {
            get => deleteFiles;
            set => deleteFiles = value;
        }

        [XmlIgnore]
        public bool SendProtectServerName
        {
            get => sendProtectServerName;
            set => sendProtectServerName = value;
        }

        [XmlIgnore]
        public bool CurrentPathViewMode
        {
            get => currentPathViewMode;
            set => currentPathViewMode = value;
        }

        /// <summary>
        /// Trims and upper-cases before comparing, so " True " and "TRUE" give true, while "1",
        /// "yes", an empty string or null give false. An absent element never calls the setter, so
        /// the field keeps its default, which can be true.
        /// </summary>
        private static bool StringToBool(string value)
        {
            return value != null && value.Trim().ToUpperInvariant() == "TRUE";
        }

        private static string BoolToString(bool value)
        {
            // Always writes lower case, so round-tripped files contain only "true" or "false".
            return value == true ? "true" : "false";
        }
    }
}
